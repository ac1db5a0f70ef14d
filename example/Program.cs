// The engine's host part: registers the game's scenes, shows the splash screen, then plays a short
// drive as a player would and prints the HUD as it goes. Prefs are kept beside the program, so a
// second run sees what the first saved.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using Object = UnityEngine.Object;

// Reset points the prefs at a file beside the program, and the file is read on the first prefs
// call. The GetInt calls below therefore show what the last run's Save wrote, or 0 for a key that
// was never saved.
Engine.Reset(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
Scenes.Register();
Console.WriteLine("Launch: saved points " + PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) + ", Locked0 " + PlayerPrefs.GetInt(ConstantClass.Car0PlayerPrefs));
Engine.LoadScene("Splash");
// The lines below look up GamePlay objects, so the splash, whose splashTime is set to 3 in
// Scenes.Splash, must have handed over to GamePlay within these 3.5 seconds.
Engine.Run(3.5f);

// Scenes builds five cars, all tagged Player, and this returns the first of them, in creation
// order, that is active at this point.
GameObject car = GameObject.FindGameObjectWithTag("Player");
// The car root holds no Collider, and GetComponentsInChildren lists the object's own components
// before its children's. Index 0 is therefore the Body child's collider, the one tagged MyCar.
Collider body = car.transform.GetComponentsInChildren<Collider>()[0];
CarController controller = car.GetComponent<CarController>();
BrakeSound brakeSound = car.GetComponent<BrakeSound>();
CarButtonFunctions dashboard = Object.FindObjectOfType<CarButtonFunctions>();
PointsPopUp road = PointsPopUp.Instance;

// Find skips inactive objects, so a HUD element that a script has switched off prints as "hidden"
// rather than its last text.
string Hud(string name) => GameObject.Find(name)?.GetComponent<Text>().text ?? "hidden";
void Show(string moment) => Console.WriteLine("[" + Time.time.ToString("0.0") + " s, " + Engine.scene + "] " + moment
    + " | timer " + Hud("Timer") + ", points " + Hud("Points") + ", lives " + Hud("Lives") + ", speed " + Hud("Speed") + ", distance " + Hud("Distance"));

Show("level starts");
dashboard.SeatBeltPrompt();
// 15 m/s along z: CarController.CurrentSpeed reports 15 × 3.6 = 54 km/h.
car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 15);
brakeSound.RacePressed();
Engine.Run(4);
Show("driving at 54 km/h, reminded of the seat belt");
// Tap does nothing unless the button is active, its Button is enabled and its Image takes
// raycasts, so a script that disables a button turns these taps into no-ops.
Engine.Tap(dashboard.seatBeltBtn);
Engine.Tap(dashboard.LightBtn);
Engine.Tap(dashboard.RainSnowButton);
Engine.Tap(dashboard.SkyboxButton);
Engine.Tap(dashboard.LeftIndicatorBtn);
Engine.Run(1);
Show("belt on, lights " + ConstantClass.CarHeadLights1 + ", rain " + ConstantClass.Rain + ", evening " + ConstantClass.Evening + ", left indicator " + ConstantClass.LI);
road.LIPoints();
road.PickPointsPoints();
Engine.Run(3);
Show("turned left at the indicator and picked a point");

controller.BrakeInput = 1;
brakeSound.BrakePressed();
// 5 m/s, which is 18 km/h on the speedometer.
car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
Engine.Run(0.5f);
// The BrakeLight child carries the car's only Renderer, and its texture prints through
// Object.ToString, which gives just the name.
Show("braking: light " + car.transform.GetComponentsInChildren<Renderer>()[0].material.mainTexture + ", brake sound playing " + GameObject.Find("BrakeS").GetComponent<AudioSource>().isPlaying);
controller.BrakeInput = 0;
// The engine detects no contacts, so the trigger is delivered by hand, with the car's body
// collider as the message argument.
GameObject.Find("StoneTrigger").SendMessage("OnTriggerEnter", body);
road.RedSignalPoints();
Engine.Run(2);
Show("ran a red signal; stone falls " + !Object.FindObjectOfType<DropTheStome>().Stone.GetComponent<Rigidbody>().isKinematic);
road.ParkingSuccessFulPoints();
Engine.Run(2);
Show("parked");
GameObject.Find("CrashZone").SendMessage("OnTriggerEnter", body);
Engine.Run(1);
Show("drove into the crash zone: level failed " + ConstantClass.isLevelFailed);
// Unity saves the prefs when the player quits.
PlayerPrefs.Save();
