/*
 * Plays the game's scenes through a scripted Engine (Reset, LoadScene, Run, Tap) and checks the
 * shared static ConstantClass fields, PlayerPrefs and scene objects that the game scripts read and
 * write. Play loads GamePlay with a chosen car unlocked. Most tests advance time with Engine.Run
 * to points just before and just after a threshold, such as 2.9 s and then 3.1 s, so each timed
 * rule is pinned from both sides. The static fields, prefs and engine state are shared by every
 * test, so the assembly attribute turns off parallel runs, and the constructor resets them before
 * each test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each of the game's jobs, then the rules the jobs rest on. Each starts from an empty
/// scene and empty prefs, and plays the scenes that the example builds.
/// </summary>
public class JobTests
{
    /// <summary>
    /// One simulated frame. 1/64 is a power of two, so the step is exact as a float.
    /// </summary>
    const float Frame = 1f / 64;

    /// <summary>
    /// xUnit builds a new instance for every test, so this reset runs before each one.
    /// </summary>
    public JobTests()
    {
        Engine.Reset();
        Scenes.Register();
        // These statics are set here so that each test starts with the first car and no points,
        // whatever the previous test left behind.
        ConstantClass.CarSelected = 0;
        ConstantClass.points = 0;
    }

    /// <summary>
    /// Reads the points stored in PlayerPrefs, not ConstantClass.points. The penalty and reward
    /// tests check this value, and GetInt gives 0 while the key is unset.
    /// </summary>
    static int Saved { get { return PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs); } }
    static GameObject Panel { get { return CanvasScript.Instance.LevelFailedPanel; } }
    /// <summary>
    /// Returns null when no active object carries the "Player" tag, which the locked-car check
    /// relies on.
    /// </summary>
    static GameObject Car { get { return GameObject.FindGameObjectWithTag("Player"); } }
    static CarButtonFunctions Dashboard { get { return Object.FindObjectOfType<CarButtonFunctions>(); } }

    /// <summary>GamePlay with the given car unlocked and selected, after its first frame.</summary>
    static void Play(int car = 0)
    {
        ConstantClass.CarSelected = car;
        // The car must be unlocked before the scene loads. With "Locked"+car at 0, GamePlay
        // activates no car at all.
        PlayerPrefs.SetInt("Locked" + car, 1);
        Engine.LoadScene("GamePlay");
        // One frame lets the scene's start-up code run before the test inspects anything.
        Engine.Run(Frame);
    }

    [Fact]
    public void SplashTurnsTheLogoAndLoadsGamePlayOnlyAfterSplashTime()
    {
        Engine.LoadScene("Splash");
        Transform logo = Object.FindObjectOfType<SplashLogoRotate>().SplashPoint.transform;
        // At 2.9 s the scene is still Splash, and after 0.2 s more it is GamePlay. The switch
        // therefore falls between 2.9 s and 3.1 s.
        Engine.Run(2.9f);
        Assert.Equal("Splash", Engine.scene);
        // eulerAngles reports angles in [0, 360), so the logo's turn is checked as a reading
        // between 300 and 360.
        Assert.InRange(logo.eulerAngles.z, 300, 360);
        Engine.Run(0.2f);
        Assert.Equal("GamePlay", Engine.scene);
    }

    [Fact]
    public void FirstLaunchSeedsTheLocksAndPointsAndALaterLaunchKeepsThem()
    {
        // This value is in memory only. The first launch copies it into the saved points.
        ConstantClass.points = 250;
        Engine.LoadScene("Splash");
        Engine.Run(Frame);
        // Of the seven "Locked" keys, the first launch sets only car 0 to unlocked.
        Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0 }, Enumerable.Range(0, 7).Select(i => PlayerPrefs.GetInt("Locked" + i)));
        Assert.Equal(250, Saved);
        // These edits look like an earlier session. The second launch must leave them as they are,
        // so seeding only happens once.
        PlayerPrefs.SetInt("Locked0", 0);
        PlayerPrefs.SetInt("Locked3", 1);
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, 900);
        Engine.LoadScene("Splash");
        Engine.Run(Frame);
        Assert.Equal((0, 1, 900), (PlayerPrefs.GetInt("Locked0"), PlayerPrefs.GetInt("Locked3"), Saved));
    }

    [Fact]
    public void ConstantClassStartResetsTheGameStateButKeepsTheSelectedCar()
    {
        ConstantClass.Rain = ConstantClass.isLevelFailed = ConstantClass.isReversing = true;
        ConstantClass.CarValue3 = 1;
        ConstantClass.LevelCompleteCounter = 5;
        ConstantClass.Level = 9;
        ConstantClass.points = 70;
        // CarSelected is 2 before GamePlay starts and is still 2 afterwards, while every other
        // field set above is replaced.
        Play(2);
        Assert.False(ConstantClass.Rain || ConstantClass.isLevelFailed || ConstantClass.isReversing);
        Assert.Equal((350000, -1, 1, 0), (ConstantClass.CarValue3, ConstantClass.LevelCompleteCounter, ConstantClass.Level, ConstantClass.points));
        Assert.Equal(2, ConstantClass.CarSelected);
    }

    [Fact]
    public void OnlyTheSelectedCarIsActiveWhenUnlockedAndTheBannerStaysHidden()
    {
        Play(1);
        // GameObject.Find returns only active objects, so of Car0 to Car4 only the selected Car1
        // is found.
        Assert.Equal(new[] { "Car1" }, Enumerable.Range(0, 5).Select(i => "Car" + i).Where(n => GameObject.Find(n) != null));
        // The banner flag is set by hand and is cleared within a single frame.
        MoPubAds.bannerShown = true;
        Engine.Run(Frame);
        Assert.False(MoPubAds.bannerShown);
        PlayerPrefs.SetInt("Locked1", 0);
        Engine.LoadScene("GamePlay");
        Assert.Null(Car);
    }

    [Fact]
    public void SkyStepsMorningNoonEveningNightWhileRainAndSnowAlternate()
    {
        // The seed fixes the random starting sky. Seed 1 gives Morning, and the next test uses
        // other seeds.
        Random.InitState(1);
        Play();
        DayToNightTransition sky = Object.FindObjectOfType<DayToNightTransition>();
        Skybox skybox = sky.LightCamera.GetComponent<Skybox>();
        // Times are absolute. Morning lasts until 50 s, Noon only until 60 s, Evening until 110 s
        // and Night until 160 s, after which Morning comes back. The fade image is shown just
        // after each switch. Rain is on from Noon into Evening, and snow is on from late Evening
        // through Night.
        var steps = new[]
        {
            (49.9f, sky.Morning, false, false, false), (50.1f, sky.Noon, true, true, false), (59.9f, sky.Noon, false, true, false),
            (60.1f, sky.Evening, true, true, false), (109.9f, sky.Evening, false, false, true), (110.1f, sky.Night, true, false, true),
            (160.1f, sky.Morning, true, true, false),
        };
        foreach (var (at, material, fade, rain, snow) in steps)
        {
            // The offset from the current time turns each absolute step into a run length.
            Engine.Run(at - Time.time);
            Assert.Same(material, skybox.material);
            Assert.Equal((fade, rain, snow), (sky.FadeImage.activeSelf, sky.Rain.activeSelf, sky.Snow.activeSelf));
        }
        // The animator's Speed parameter stays at 1 for the whole cycle.
        Assert.Equal(1, sky.Anim.GetFloat("Speed"));
    }

    [Fact]
    public void StartSkyNoonOrEveningTurnsTheLightOffAndItsFirstStepWaitsFiftySeconds()
    {
        // Seed 5 starts the sky at Noon and seed 0 starts it at Evening. Both starts switch the
        // directional light off.
        foreach (var (seed, first, next) in new[] { (5, "Noon", "Evening"), (0, "Evening", "Night") })
        {
            // The constructor runs only once per test, so each seed gets its own reset here.
            Engine.Reset();
            Random.InitState(seed);
            Play();
            DayToNightTransition sky = Object.FindObjectOfType<DayToNightTransition>();
            Skybox skybox = sky.LightCamera.GetComponent<Skybox>();
            Assert.Equal((first, false), (skybox.material.name, sky.DirectionalLight.activeSelf));
            // A Noon start still waits the full 50 s, although Noon normally lasts only 10 s, from
            // 50 s to 60 s.
            Engine.Run(49.9f);
            Assert.Equal(first, skybox.material.name);
            Engine.Run(0.2f);
            Assert.Equal(next, skybox.material.name);
        }
    }

    [Fact]
    public void HeadlightsButtonStepsOffFirstSecondOff()
    {
        Play();
        CarButtonFunctions d = Dashboard;
        // Three taps cover the cycle: headlight 1 on, then both on, then both off. Each state has
        // its own button sprite.
        foreach (var (first, second, sprite) in new[] { (true, false, d.LightS), (true, true, d.LightDarkS), (false, false, d.NoLightS) })
        {
            Engine.Tap(d.LightBtn);
            Assert.Equal((first, second), (ConstantClass.CarHeadLights1, ConstantClass.CarHeadLights2));
            Assert.Same(sprite, d.LightBtn.GetComponent<Image>().sprite);
        }
    }

    /// <summary>Taps twice at each step, the second tap falling in the 3 s block.</summary>
    static void TapThrough(GameObject button, params (Sprite sprite, Func<bool> shown)[] steps)
    {
        Image image = button.GetComponent<Image>();
        foreach (var (sprite, shown) in steps)
        {
            // The second tap falls inside the 3 s block and is ignored, so each pair of taps moves
            // the cycle forward by only one step.
            Engine.Tap(button);
            Engine.Tap(button);
            Assert.True(shown());
            Assert.Same(sprite, image.sprite);
            Engine.Run(2.9f);
            // While blocked, the button is unclickable in two ways: the Button component is off
            // and the Image does not catch raycasts. Both come back between 2.9 s and 3.1 s.
            Assert.False(button.GetComponent<Button>().enabled || image.raycastTarget);
            Engine.Run(0.2f);
            Assert.True(button.GetComponent<Button>().enabled && image.raycastTarget);
        }
    }

    [Fact]
    public void WeatherButtonStepsClearRainSnowClear()
    {
        Play();
        CarButtonFunctions d = Dashboard;
        // In the snow step ConstantClass.Rain stays true alongside Snow, although the Rain object
        // is hidden.
        TapThrough(d.RainSnowButton,
            (d.RainS, () => d.Rain.activeSelf && !d.Snow.activeSelf && ConstantClass.Rain && !ConstantClass.Snow),
            (d.SnowS, () => !d.Rain.activeSelf && d.Snow.activeSelf && ConstantClass.Rain && ConstantClass.Snow),
            (d.NothingS, () => !d.Rain.activeSelf && !d.Snow.activeSelf && !ConstantClass.Rain && !ConstantClass.Snow));
    }

    [Fact]
    public void SkyButtonStepsDayEveningNightDay()
    {
        Play();
        CarButtonFunctions d = Dashboard;
        Skybox skybox = d.SkyBoxCamera.GetComponent<Skybox>();
        TapThrough(d.SkyboxButton,
            (d.EveningS, () => !d.Day.activeSelf && d.Evening.activeSelf && skybox.material == d.EveningSkyBoxMaterial),
            (d.NightS, () => !d.Evening.activeSelf && d.Night.activeSelf && skybox.material == d.NightSkyBoxMaterial),
            (d.DayS, () => d.Day.activeSelf && !d.Evening.activeSelf && !d.Night.activeSelf && skybox.material == d.DaySkyBoxMaterial));
    }

    [Fact]
    public void IndicatorsAndHazardLightsToggleThemselvesAndClearTheOthers()
    {
        Play();
        CarButtonFunctions d = Dashboard;
        Func<GameObject, Sprite> sprite = button => button.GetComponent<Image>().sprite;
        Engine.Tap(d.RightIndicatorBtn);
        Assert.True(ConstantClass.RightIndicatorLight && ConstantClass.RI);
        Assert.Same(d.PressedRightIndicator, sprite(d.RightIndicatorBtn));
        // A second tap on the right indicator also clears LI, not only the right-side flags.
        Engine.Tap(d.RightIndicatorBtn);
        Assert.False(ConstantClass.RightIndicatorLight || ConstantClass.RI || ConstantClass.LI);
        Assert.Same(d.RightIndicatorSimple, sprite(d.RightIndicatorBtn));
        Engine.Tap(d.LeftIndicatorBtn);
        Assert.True(ConstantClass.LeftIndicatorLight && ConstantClass.LI);
        Assert.Same(d.PressedLeftIndicator, sprite(d.LeftIndicatorBtn));
        // Hazard lights clear both indicator flags and put the left button back to its plain
        // sprite.
        Engine.Tap(d.WarningButton);
        Assert.True(ConstantClass.CautionLights);
        Assert.False(ConstantClass.LeftIndicatorLight || ConstantClass.RightIndicatorLight);
        Assert.Equal((d.PressedWarning, d.LeftIndicatorSimple), (sprite(d.WarningButton), sprite(d.LeftIndicatorBtn)));
        // An indicator tap cancels the hazard lights.
        Engine.Tap(d.RightIndicatorBtn);
        Assert.False(ConstantClass.CautionLights);
        Assert.Equal((d.WarningSimple, d.PressedRightIndicator), (sprite(d.WarningButton), sprite(d.RightIndicatorBtn)));
    }

    [Fact]
    public void SeatBeltReminderStartsOnceAndEndsWhenTheBeltIsOn()
    {
        Play();
        CarButtonFunctions d = Dashboard;
        Transform canvas = PointsPopUp.Instance.Canvas.transform;
        // The second call does not start a second reminder. After about 1 s only one -100 penalty
        // has been applied.
        d.SeatBeltPrompt();
        d.SeatBeltPrompt();
        Engine.Run(0.9f);
        Assert.Equal(0, Saved);
        // The first penalty lands between 0.9 s and 1.1 s, then every 10 s. By 11.1 s the total is
        // -200.
        Engine.Run(0.2f);
        Assert.Equal(-100, Saved);
        Assert.Equal("No Seat Belt On -100 xp", canvas.GetChild(canvas.childCount - 1).GetComponent<Text>().text);
        Assert.True(d.seatBeltBtn.GetComponent<Animation>().isPlaying);
        Engine.Run(9.8f);
        Assert.Equal(-100, Saved);
        Engine.Run(0.2f);
        Assert.Equal(-200, Saved);
        // Fastening the belt adds 300, so -200 becomes 100. It also stops the animation and
        // disables the button, and a later tap adds nothing.
        Engine.Tap(d.SeatBeltBtn);
        Assert.Equal(100, Saved);
        Assert.False(d.seatBeltBtn.GetComponent<Animation>().isPlaying || d.SeatBeltBtn.GetComponent<Button>().enabled);
        Assert.Same(d.PressedSeatBelt, d.seatBeltBtn.GetComponent<Image>().sprite);
        Engine.Run(30);
        Engine.Tap(d.SeatBeltBtn);
        Assert.Equal(100, Saved);
    }

    [Fact]
    public void EachDrivingEventShowsItsPopUpForNineSecondsAndChangesThePoints()
    {
        Play();
        PointsPopUp p = PointsPopUp.Instance;
        Transform canvas = p.Canvas.transform;
        int children = canvas.childCount;
        var events = new (Action happen, int points)[]
        {
            (p.PickPointsPoints, 300), (p.SeatBeltOnPoints, 300), (p.LIPoints, 300), (p.RIPoints, 300), (p.ParkingSuccessFulPoints, 500),
            (p.RedSignalPoints, -100), (p.SeatBeltPoints, -100), (p.SolidLinePoints, -100), (p.NoLeftIndicatorPressedPoints, -100),
            (p.NoRightIndicatorPressedPoints, -100), (p.NoLeftTurnTaken, -100), (p.NoRightTurnTaken, -100), (p.CarHitPoint, -100),
        };
        // Console output is captured around each event, because penalties are detected by the
        // "Handheld.Vibrate" text that is written there.
        TextWriter console = Console.Out;
        for (int i = 0; i < events.Length; i++)
        {
            var (happen, points) = events[i];
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            int saved = Saved;
            happen();
            Console.SetOut(console);
            Assert.Equal(saved + points, Saved);
            // The collection sound plays only for gains, and vibration happens only for losses.
            Assert.Equal(points > 0, p.PointsCollectionSound.isPlaying);
            Assert.Equal(points < 0, output.ToString().Contains("Handheld.Vibrate"));
            // One event is fired per second and each pop-up lasts 9 s. The count of pop-ups
            // therefore grows by one per event until it holds at nine, for example i = 10 gives
            // nine.
            Assert.Equal(children + Math.Min(9, i + 1), canvas.childCount);
            Engine.Run(1);
        }
        // The last event came at 12 s and the clock is now at 13 s. At 20.9 s its pop-up is still
        // shown, and at 21.1 s it is gone.
        Engine.Run(7.9f);
        Assert.Equal(children + 1, canvas.childCount);
        Engine.Run(0.2f);
        Assert.Equal(children, canvas.childCount);
    }

    [Fact]
    public void ThirdRedSignalOrTheCounterOfMixedPenaltiesFailsTheLevel()
    {
        Play();
        // Even with LevelToBeFailedOnCounter at 0, the panel stays hidden through a frame and two
        // red signals.
        PointsPopUp.Instance.LevelToBeFailedOnCounter = 0;
        Engine.Run(Frame);
        PointsPopUp.Instance.RedSignalPoints();
        PointsPopUp.Instance.RedSignalPoints();
        Assert.False(Panel.activeSelf);
        PointsPopUp.Instance.RedSignalPoints();
        // The third red signal opens the panel immediately, without needing a frame.
        Assert.True(Panel.activeSelf && ConstantClass.isLevelFailed);

        Play();
        PointsPopUp.Instance.NoLeftTurnTaken();
        PointsPopUp.Instance.SolidLinePoints();
        PointsPopUp.Instance.CarHitPoint();
        Assert.False(Panel.activeSelf);
        // Three mixed penalties open the panel only after a frame runs, unlike the third red
        // signal.
        Engine.Run(Frame);
        Assert.True(Panel.activeSelf);
    }

    [Fact]
    public void SeatBeltSolidLineAndSmashFailAtTheirThirdTurnsAndIndicatorsNeverAndTheSharedCountFailsEachTimeItIsReached()
    {
        Play();
        PointsPopUp p = PointsPopUp.Instance;
        // The high limit keeps the shared counter from ending the level while the separate
        // per-penalty rules are tested.
        p.LevelToBeFailedOnCounter = 100;
        Action[] failing = { p.SeatBeltPoints, p.SolidLinePoints, p.CarHitPoint };
        Action[] counted = { p.NoLeftTurnTaken, p.NoRightTurnTaken, p.NoLeftIndicatorPressedPoints, p.NoRightIndicatorPressedPoints };
        foreach (Action penalty in failing.Concat(counted))
        {
            penalty();
            penalty();
        }
        // Each turn and indicator penalty has now happened three times, and the level still has
        // not failed.
        foreach (Action penalty in counted)
            penalty();
        Engine.Run(Frame);
        Assert.False(Panel.activeSelf);
        foreach (Action penalty in failing)
        {
            // The third seat-belt, solid-line or smash penalty fails the level at once. The panel
            // is hidden after each one so the next failure can be seen.
            penalty();
            Assert.True(Panel.activeSelf);
            Panel.SetActive(false);
        }

        Play();
        for (int round = 0; round < 2; round++)
        {
            // With the default limit, two mixed penalties leave the level running and the third
            // fails it. The second round fails again at the sixth penalty.
            PointsPopUp.Instance.NoRightTurnTaken();
            PointsPopUp.Instance.NoLeftIndicatorPressedPoints();
            Engine.Run(Frame);
            Assert.False(Panel.activeSelf);
            PointsPopUp.Instance.NoLeftTurnTaken();
            Engine.Run(Frame);
            Assert.True(Panel.activeSelf);
            Panel.SetActive(false);
        }
    }

    [Fact]
    public void LivesShowThreeTwoOneThenZeroAndHide()
    {
        Play();
        Text lives = GameObject.Find("Lives").GetComponent<Text>();
        Assert.Equal("3", lives.text);
        foreach (string left in new[] { "2", "1", "0" })
        {
            PointsPopUp.Instance.NoRightTurnTaken();
            Engine.Run(Frame);
            // Each counted penalty lowers the lives text by one after a frame runs.
            Assert.Equal(left, lives.text);
        }
        // The text reads "0" but the object is hidden once the lives run out.
        Assert.False(lives.gameObject.activeSelf);
    }

    [Fact]
    public void CountdownShowsMinutesAndSecondsAndFailsTheLevelOnceAtZero()
    {
        Play();
        TimerCounter timer = Object.FindObjectOfType<TimerCounter>();
        Engine.Run(55);
        // The countdown is shown as two-digit minutes and seconds.
        Assert.Equal("02:04", timer.GetComponent<Text>().text);
        // The remaining time is set by hand to reach zero quickly.
        timer.mytime = 2;
        Engine.Run(1);
        Assert.Equal("00:01", timer.GetComponent<Text>().text);
        Engine.Run(0.5f);
        Assert.False(Panel.activeSelf);
        Engine.Run(0.2f);
        // The panel opens between 1.5 s and 1.7 s after mytime is set to 2.
        Assert.True(Panel.activeSelf);
        Panel.SetActive(false);
        // After the panel is hidden, five more seconds pass without it opening again, so zero
        // fails the level only once.
        Engine.Run(5);
        Assert.False(Panel.activeSelf);
    }

    [Fact]
    public void HealthSliderStartsFullDrainsTwoASecondAndFailsTheLevelAtZero()
    {
        Play();
        Health1 health = Object.FindObjectOfType<Health1>();
        Assert.Equal((500f, 500f), (health.H.maxValue, health.H.value));
        Engine.Run(10.5f);
        // 500 minus 20 after 10.5 s means 2 are taken per whole second. The extra half second
        // takes nothing.
        Assert.Equal(480, health.H.value);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        // With 4 left, the slider is at 2 after one second and the level is still running. After
        // the next second it reaches 0 and the level fails.
        health.HealthPoints = 4;
        Engine.Run(1);
        Assert.False(Panel.activeSelf);
        Engine.Run(1);
        Assert.True(Panel.activeSelf);
    }

    [Fact]
    public void CrashZoneFailsTheLevelOnlyForTheCar()
    {
        Play();
        GameObject zone = GameObject.Find("CrashZone");
        // SendMessage calls the trigger handler directly. An untagged collider leaves the level
        // running, and only the "MyCar"-tagged collider fails it.
        zone.SendMessage("OnTriggerEnter", new GameObject("Wall").AddComponent<Collider>());
        Assert.False(Panel.activeSelf);
        zone.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("MyCar").GetComponent<Collider>());
        Assert.True(Panel.activeSelf);
    }

    [Fact]
    public void StoneTriggerReleasesTheStoneOnlyForTheCar()
    {
        Play();
        DropTheStome trigger = Object.FindObjectOfType<DropTheStome>();
        trigger.gameObject.SendMessage("OnTriggerEnter", new GameObject("Wall").AddComponent<Collider>());
        // The stone stays kinematic, so it is held in place, until the car's collider enters.
        Assert.True(trigger.Stone.GetComponent<Rigidbody>().isKinematic);
        trigger.gameObject.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("MyCar").GetComponent<Collider>());
        Assert.False(trigger.Stone.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void SpeedometerFollowsTheCarsSpeed()
    {
        Play();
        Car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 20);
        Engine.Run(Frame);
        VehicleGUI gui = Object.FindObjectOfType<VehicleGUI>();
        // 20 m/s times 3.6 gives 72 km/h.
        Assert.Equal("72", gui.speedText.text);
        // The needle turns by -48.85 degrees about z, which reads back wrapped into [0, 360).
        Assert.Equal(360 - 48.85f, gui.needle.eulerAngles.z, 0.01f);
    }

    [Fact]
    public void DistanceSumsTheCarsMovementAndGivesFivePointsAHundred()
    {
        Play();
        Car.transform.position += new Vector3(0, 0, 150);
        Engine.Run(Frame);
        Car.transform.position -= new Vector3(0, 0, 100);
        Engine.Run(Frame);
        distancecal odometer = Object.FindObjectOfType<distancecal>();
        // The odometer adds up the size of each move: 150 + 100 = 250, even though the car ends
        // only 50 ahead. Points are 5 for each whole hundred, so 2 × 5 = 10.
        Assert.Equal(("250", "10"), (odometer.dist.text, odometer.points.text));
    }

    [Fact]
    public void PointsTextShowsTheSavedPoints()
    {
        Play();
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, 1234);
        Engine.Run(Frame);
        // The text picks up a prefs change made after the scene started, within one frame.
        Assert.Equal("1234", GameObject.Find("Points").GetComponent<Text>().text);
    }

    [Fact]
    public void ArrowPointsToThePickPointSignedBySideAndTurnsWhileReversing()
    {
        Play();
        Transform arrow = Object.FindObjectOfType<ArrowScript>().transform;
        // The arrow's angle depends on which side of x the pick point is on: +10 gives 270 and -10
        // gives 90. Reversing swaps the side, so +10 gives 90.
        foreach (var (x, reversing, angle) in new[] { (10f, false, 270f), (-10f, false, 90f), (10f, true, 90f) })
        {
            GameObject.FindGameObjectWithTag("PickPoint").transform.position = new Vector3(x, 0, 0);
            ConstantClass.isReversing = reversing;
            Engine.Run(Frame);
            Assert.Equal(angle, arrow.localEulerAngles.z, 0.01f);
        }
    }

    [Fact]
    public void RoadArrowsStepThroughTheFiveColourPatterns()
    {
        Play();
        ArrowsAnimations arrows = Object.FindObjectOfType<ArrowsAnimations>();
        Color g = arrows.Color1, r = arrows.Color2;
        // After each timeRate, one more arrow takes Color2, filling from the last arrow towards
        // the first. After all four, the cycle goes back to all Color1.
        foreach (Color[] pattern in new[] { new[] { g, g, g, g }, new[] { g, g, g, r }, new[] { g, g, r, r }, new[] { g, r, r, r }, new[] { r, r, r, r }, new[] { g, g, g, g } })
        {
            Engine.Run(arrows.timeRate);
            Assert.Equal(pattern, arrows.sprites.Select(s => s.color));
        }
    }

    [Fact]
    public void BrakeLightIsLitWhileBrakeOrHandbrakeIsApplied()
    {
        Play();
        UnityStandardAssets.Vehicles.Car.BrakeLight light = Car.transform.GetComponentsInChildren<UnityStandardAssets.Vehicles.Car.BrakeLight>()[0];
        foreach (var (brake, handbrake, lit) in new[] { (0f, 0f, false), (1f, 0f, true), (0f, 0.5f, true), (0f, 0f, false) })
        {
            light.car.BrakeInput = brake;
            light.car.HB = handbrake;
            Engine.Run(Frame);
            // Either brake input or handbrake above zero shows the LightOn texture. When both are
            // zero, LightOff is shown.
            Assert.Same(lit ? light.LightOn : light.LightOff, light.GetComponent<Renderer>().material.mainTexture);
        }
    }

    [Fact]
    public void BrakeSoundPlaysOnceAfterEachRacePressedAndNotWhilePlaying()
    {
        Play();
        BrakeSound brake = Car.GetComponent<BrakeSound>();
        AudioSource sound = GameObject.Find("BrakeS").GetComponent<AudioSource>();
        // Braking without a prior RacePressed plays nothing.
        brake.BrakePressed();
        Assert.False(sound.isPlaying);
        brake.RacePressed();
        brake.BrakePressed();
        Assert.True(sound.isPlaying);
        Engine.Run(0.5f);
        // While the sound is still playing, race then brake does not restart it, but it sets
        // BrakeBool.
        brake.RacePressed();
        brake.BrakePressed();
        Assert.True(brake.BrakeBool);
        Engine.Run(0.6f);
        Assert.False(sound.isPlaying);
        // After the sound ends, braking alone plays it again because BrakeBool is set, and the
        // flag is then cleared.
        brake.BrakePressed();
        Assert.True(sound.isPlaying);
        Assert.False(brake.BrakeBool);
    }

    [Fact]
    public void TextAndSpriteFollowTheSavedLanguage()
    {
        Play();
        TextChanger text = Object.FindObjectOfType<TextChanger>();
        changeLanguageSprite flag = Object.FindObjectOfType<changeLanguageSprite>();
        // With no "language" pref, GetInt gives 0, which shows chi_text and the first flag sprite.
        Assert.Equal(text.chi_text, text.GetComponent<Text>().text);
        Assert.Same(flag.ImageSprites[0], flag.GetComponent<Image>().sprite);
        PlayerPrefs.SetInt("language", 1);
        Engine.Run(Frame);
        Assert.Equal(text.eng_text, text.GetComponent<Text>().text);
        Assert.Same(flag.ImageSprites[1], flag.GetComponent<Image>().sprite);
    }

    [Fact]
    public void AutoHideObjectsHideThreeSecondsAfterEachEnable()
    {
        Play();
        GameObject hint = Object.FindObjectOfType<GenericCoroutine2>().gameObject;
        GameObject fade = Object.FindObjectOfType<DayToNightTransition>().FadeImage;
        fade.SetActive(true);
        Engine.Run(2.9f);
        // The hint hides 3 s after the scene starts. It is still shown at 2.9 s.
        Assert.True(hint.activeSelf && fade.activeSelf);
        fade.SetActive(false);
        // Turning the fade image off and on restarts its 3 s timer, so it outlives the hint.
        fade.SetActive(true);
        Engine.Run(0.2f);
        Assert.False(hint.activeSelf);
        Assert.True(fade.activeSelf);
        Engine.Run(2.9f);
        Assert.False(fade.activeSelf);
    }

    [Fact]
    public void ObjectGroupsSwitchOnEnableAfterTheirDelayAndOnDisable()
    {
        Play();
        EnableDisableOnEnableDisable groups = Panel.GetComponent<EnableDisableOnEnableDisable>();
        GameObject dashboard = Dashboard.gameObject, retry = new GameObject("Retry");
        retry.SetActive(false);
        // A hidden object is added to both lists, so the panel's enable and disable effects on it
        // can be seen.
        groups.objectsToEnable = new[] { retry };
        groups.objectsToDisableOnDisable = new[] { retry };
        Panel.SetActive(true);
        Assert.True(retry.activeSelf);
        // Enabling the panel also hides the dashboard, and disabling the panel shows it again.
        Assert.False(dashboard.activeSelf);
        Panel.SetActive(false);
        Assert.False(retry.activeSelf);
        Assert.True(dashboard.activeSelf);
        groups.EnableWithDelay = true;
        Panel.SetActive(true);
        // With EnableWithDelay set, the dashboard is hidden only between 0.9 s and 1.1 s after the
        // panel is enabled.
        Engine.Run(0.9f);
        Assert.True(dashboard.activeSelf);
        Engine.Run(0.2f);
        Assert.False(dashboard.activeSelf);
        // The helper methods can be called directly. SetActiveSelfFalse hides the panel itself.
        groups.SetActiveTrue(dashboard);
        groups.SetActiveFalse(retry);
        groups.SetActiveSelfFalse();
        Assert.Equal((true, false, false), (dashboard.activeSelf, retry.activeSelf, Panel.activeSelf));
    }
}
