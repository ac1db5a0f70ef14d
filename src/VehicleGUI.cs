/*
 * Each frame, finds the car tagged Player, shows its speed as a whole number and turns the needle
 * by an angle that grows with that speed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

public class VehicleGUI : MonoBehaviour {

	public RectTransform needle;
	public float minNeedleAngle = -20f;
	public float maxNeedleAngle = 160f;
	public float rotationMultiplier = 0.85f;
	private float needleRotation;
	public GameObject Car;

	public Text speedText;
	public int SpeedFloor;

	// Update is called once per frame
	void Update () {

		Car = GameObject.FindGameObjectWithTag ("Player");

		SpeedFloor = Mathf.FloorToInt (Car.GetComponent<CarController> ().CurrentSpeed);
		speedText.text = SpeedFloor.ToString ();
		               
		float speedRatio = Car.GetComponent<CarController>().CurrentSpeed / maxNeedleAngle;

		// The maximum angle also divides the speed, so speed 80 gives 0.5 × 0.85 = 0.425 and a
		// rotation of 56.5; Lerp clamps, so past about 188 the needle stops at 160.
		needleRotation = Mathf.Lerp (minNeedleAngle, maxNeedleAngle, speedRatio * rotationMultiplier);

		needle.transform.eulerAngles =
		new Vector3 (needle.transform.eulerAngles.x,
		needle.transform.eulerAngles.y,
			-needleRotation);
	}
}
