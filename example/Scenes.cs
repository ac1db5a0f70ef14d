// The engine's host part for the game's two scenes, Splash and GamePlay: each is built in code from
// the scripts of src/, wired as the scene wires them. Art (sprites, materials, textures, sounds) is
// blank placeholders.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using Object = UnityEngine.Object;

/// <summary>
/// Each builder runs inside Engine.LoadScene while Engine.building is set, so AddComponent wakes
/// nothing. Awake and OnEnable arrive only after the whole scene exists, which is why fields can be
/// wired after the components are added.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Splash", Splash);
        Engine.RegisterScene("GamePlay", GamePlay);
    }

    /// <summary>
    /// Passing false to SetParent keeps the new object's local position at zero under its parent.
    /// With T = Transform (or RectTransform), the added component replaces the object's default
    /// Transform, which gives a plain object of that kind.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        GameObject go = new GameObject(name);
        T component = go.AddComponent<T>();
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        return component;
    }

    /// <summary>
    /// The object is inactive from the start, so its scripts get Awake and OnEnable only when
    /// something later calls SetActive(true) on it.
    /// </summary>
    static GameObject Hidden(string name, GameObject parent)
    {
        GameObject go = Add<Transform>(name, parent).gameObject;
        go.SetActive(false);
        return go;
    }

    /// <summary>Gives every empty sprite, material and texture field of a script a blank placeholder.</summary>
    static void Placeholders(Component script)
    {
        // GetFields without flags returns only public fields, so private or non-public art fields
        // are left null. Activator works here because Sprite, Material and Texture all have
        // parameterless constructors.
        foreach (var field in script.GetType().GetFields())
            if (field.GetValue(script) == null && (field.FieldType == typeof(Sprite) || field.FieldType == typeof(Material) || field.FieldType == typeof(Texture)))
            {
                Object art = (Object)Activator.CreateInstance(field.FieldType);
                art.name = field.Name;
                field.SetValue(script, art);
            }
    }

    static AudioSource Sound(GameObject go, string clip)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        // With length 1, AudioSource.isPlaying stays true for one second of engine time after each
        // Play.
        source.clip = new AudioClip { name = clip, length = 1 };
        return source;
    }

    static void Splash()
    {
        SplashLogoRotate splash = Add<SplashLogoRotate>("SplashScreen");
        // The name must match one given to Engine.RegisterScene; otherwise
        // SceneManager.LoadSceneAsync logs an error and returns null.
        splash.loadLevelName = "GamePlay";
        splash.splashTime = 3;
        splash.speed = 120;
        splash.SplashPoint = Add<Image>("SplashPoint", splash.gameObject).gameObject;
        Add<PlayerPrefsScript>("PlayerPrefs");
    }

    static void GamePlay()
    {
        Add<ConstantClass>("ConstantClass");

        // All five cars share one layout. Their creation order is also their order in
        // Engine.objects, which decides which car the tag and name lookups find first.
        GameObject[] cars = new GameObject[5];
        for (int i = 0; i < cars.Length; i++)
        {
            cars[i] = Add<Rigidbody>("Car" + i).gameObject;
            cars[i].tag = "Player";
            CarController controller = cars[i].AddComponent<CarController>();
            cars[i].AddComponent<BrakeSound>();
            // The Body child is the collider that Program hands to the trigger handlers; its MyCar
            // tag is separate from the root's Player tag.
            Add<Collider>("Body", cars[i]).gameObject.tag = "MyCar";
            BrakeLight light = Add<BrakeLight>("BrakeLight", cars[i]);
            light.gameObject.AddComponent<Renderer>();
            // Each brake light reads the controller of its own car, not the first car found.
            light.car = controller;
            Placeholders(light);
            // Every car has a child named BrakeS, and GameObject.Find("BrakeS") returns the first
            // active one in creation order.
            Sound(Add<Transform>("BrakeS", cars[i]).gameObject, "BrakeS");
        }
        CarsActivation activation = Add<CarsActivation>("CarsActivation");
        activation.Car0 = cars[0];
        activation.Car1 = cars[1];
        activation.Car2 = cars[2];
        activation.Car3 = cars[3];
        activation.Car4 = cars[4];

        // Scripts wake root by root in creation order, each object's components before its
        // children. Start and Update also follow creation order, so the order of the canvas
        // children below sets the order their scripts run in.
        GameObject canvas = Add<CanvasScript>("Canvas").gameObject;
        // The lives read the shared penalty count before PointsPopUp resets it, so they come first.
        Text lives = Add<Text>("Lives", canvas);
        lives.gameObject.AddComponent<Health>().HealthText = lives;
        PointsPopUp popUps = Add<PointsPopUp>("PopUps", canvas);
        popUps.Canvas = canvas;
        popUps.LevelToBeFailedOnCounter = 3;
        popUps.PointsCollectionSound = Sound(popUps.gameObject, "Points");
        // Each template is a separate root object holding a Text with its message; it is not
        // placed under the canvas.
        Func<string, GameObject> popUp = text =>
        {
            Text template = Add<Text>("PopUp");
            template.text = text;
            return template.gameObject;
        };
        popUps.NoLeftTurnText = popUp("No Left Turn Taken -100 xp");
        popUps.NoRightTurnText = popUp("No Right Turn Taken -100 xp");
        popUps.TextToBeInstantiatedLI = popUp("Left Indicator not Pressed -100 xp");
        popUps.TextToBeInstantiatedRI = popUp("Right Indicator not Pressed -100 xp");
        popUps.TextToBeInstantiatedLISuccess = popUp("Great !!  +300 xp");
        popUps.TextToBeInstantiatedRISuccess = popUp("Great!!  +300 xp");
        popUps.TextToBeInstantiatedSolidLine = popUp("Solid Line Crossed -100 xp");
        popUps.TextToBeInstantiatedSeatBelt = popUp("No Seat Belt On -100 xp");
        popUps.TextToBeInstantiatedRedSignal = popUp("Signal Violation -100 xp");
        popUps.TextToBeInstantiatedPickPoints = popUp("Point Picked  +300 xp");
        popUps.TextToBeInstantiatedSmashed = popUp("Smashed -100 xp");
        popUps.TextToBeInstantiatedWrongBlinker = popUp("Wrong Indicator");
        popUps.TextToBeInstantiatedSeatBeltOn = popUp("Great Seat Belt On!!  +300 xp");
        popUps.TextToBeInstantiatedParkingSuccessful = popUp("Parking Successful !!  +500 xp");

        Text points = Add<Text>("Points", canvas);
        points.gameObject.AddComponent<Points>().pointsText = points;
        Slider healthBar = Add<Slider>("HealthBar", canvas);
        healthBar.gameObject.AddComponent<Health1>().H = healthBar;
        Add<Text>("Timer", canvas).gameObject.AddComponent<TimerCounter>().mytime = 180;
        Text speed = Add<Text>("Speed", canvas);
        VehicleGUI speedometer = speed.gameObject.AddComponent<VehicleGUI>();
        speedometer.speedText = speed;
        // Adding a RectTransform replaces the needle object's default Transform, so
        // needle.transform is this RectTransform.
        speedometer.needle = Add<RectTransform>("Needle", speed.gameObject);
        Text distance = Add<Text>("Distance", canvas);
        distancecal odometer = distance.gameObject.AddComponent<distancecal>();
        odometer.dist = distance;
        odometer.points = Add<Text>("DistancePoints", canvas);
        Add<ArrowScript>("Arrow", canvas);
        // PickPoint is a root object found only by its tag and has no components besides its
        // Transform.
        GameObject pickPoint = new GameObject("PickPoint") { tag = "PickPoint" };
        pickPoint.transform.position = new Vector3(40, 0, 120);

        Text hint = Add<Text>("Hint", canvas);
        TextChanger language = hint.gameObject.AddComponent<TextChanger>();
        language.eng_text = "Fasten your seat belt";
        language.chi_text = "请系好安全带";
        hint.gameObject.AddComponent<GenericCoroutine2>();
        // The array order is Chinese first, then English.
        Add<Image>("LanguageFlag", canvas).gameObject.AddComponent<changeLanguageSprite>().ImageSprites =
            new[] { new Sprite { name = "Chinese" }, new Sprite { name = "English" } };

        CarButtonFunctions dashboard = Add<CarButtonFunctions>("Dashboard", canvas);
        Placeholders(dashboard);
        // Each button gets an Image because Engine.Tap checks the Image's raycastTarget. Its
        // onClick calls the matching dashboard method.
        Func<string, UnityAction, GameObject> button = (name, onClick) =>
        {
            Button b = Add<Button>(name, dashboard.gameObject);
            b.gameObject.AddComponent<Image>();
            b.onClick.AddListener(onClick);
            return b.gameObject;
        };
        dashboard.LightBtn = button("Lights", dashboard.CarLightsPrompt);
        dashboard.RainSnowButton = button("Weather", dashboard.RainSnowPrompt);
        dashboard.SkyboxButton = button("Sky", dashboard.SkyBoxChange);
        // Both dashboard fields hold the same button object, so a script that changes either one
        // affects the same button.
        dashboard.LeftIndicatorBtn = dashboard.LeftIndicatorButton = button("LeftIndicator", dashboard.LeftIndicatorPrompt);
        dashboard.RightIndicatorBtn = dashboard.RightIndicatorButton = button("RightIndicator", dashboard.RightIndicatorPrompt);
        dashboard.WarningButton = button("Hazard", dashboard.CautionButtonPrompt);
        // SeatBeltBtn and seatBeltBtn are one object; Program taps through seatBeltBtn.
        dashboard.SeatBeltBtn = dashboard.seatBeltBtn = button("SeatBelt", dashboard.SeatBelt);
        dashboard.seatBeltBtn.AddComponent<Animation>();

        // The panel starts inactive, so its script stays asleep until CanvasScript.levelFail
        // activates it. It lists the dashboard in objectsToDisableOnEnable, and an inactive
        // dashboard would make Engine.Tap skip all of its buttons.
        GameObject panel = Hidden("LevelFailedPanel", canvas);
        canvas.GetComponent<CanvasScript>().LevelFailedPanel = panel;
        EnableDisableOnEnableDisable panelGroups = panel.AddComponent<EnableDisableOnEnableDisable>();
        panelGroups.objectsToEnable = new GameObject[0];
        panelGroups.objectsToDisable = new GameObject[0];
        panelGroups.objectsToDisableOnEnable = new[] { dashboard.gameObject };
        panelGroups.objectsToDisableOnDisable = new GameObject[0];

        // This single camera object serves as SkyBoxCamera for the dashboard and as LightCamera
        // for the sky script.
        GameObject camera = Add<Skybox>("Main Camera").gameObject;
        dashboard.SkyBoxCamera = camera;
        dashboard.Day = new GameObject("Day");
        // Day starts active and Evening, Night, Rain and Snow start inactive, all as root objects.
        dashboard.Evening = Hidden("Evening", null);
        dashboard.Night = Hidden("Night", null);
        dashboard.Rain = Hidden("Rain", null);
        dashboard.Snow = Hidden("Snow", null);
        DayToNightTransition sky = Add<DayToNightTransition>("Sky");
        Placeholders(sky);
        sky.LightCamera = camera;
        sky.DirectionalLight = Add<Animator>("Directional Light").gameObject;
        sky.FadeImage = Hidden("FadeImage", canvas);
        sky.FadeImage.AddComponent<Image>();
        sky.FadeImage.AddComponent<GenericCoroutine>();
        // The sky script and the dashboard share the same Rain and Snow objects, so a switch made
        // by either one is seen by both.
        sky.Rain = dashboard.Rain;
        sky.Snow = dashboard.Snow;

        ArrowsAnimations arrows = Add<ArrowsAnimations>("RoadArrows");
        // The four RoadArrow children, each with a SpriteRenderer, are all created before the
        // arrow settings below are assigned.
        for (int i = 0; i < 4; i++)
            Add<SpriteRenderer>("RoadArrow" + i, arrows.gameObject);
        arrows.methodName = "ChangeArrowColor";
        arrows.startTime = 0.5f;
        arrows.timeRate = 0.5f;
        arrows.Color1 = Color.green;
        arrows.Color2 = Color.red;

        // Nothing detects contact with these colliders; Program delivers OnTriggerEnter to
        // CrashZone and StoneTrigger through SendMessage.
        Add<GameOver>("CrashZone").gameObject.AddComponent<Collider>();
        DropTheStome stoneTrigger = Add<DropTheStome>("StoneTrigger");
        stoneTrigger.gameObject.AddComponent<Collider>();
        stoneTrigger.Stone = Add<Rigidbody>("Stone").gameObject;
        // A kinematic body is skipped by Engine.Frame, so the stone stays in place until a script
        // clears isKinematic, and Program reads that flag to tell whether it fell.
        stoneTrigger.Stone.GetComponent<Rigidbody>().isKinematic = true;
    }
}
