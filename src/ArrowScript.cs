using UnityEngine;

public class ArrowScript : MonoBehaviour {

	public GameObject Player;
	public GameObject Target;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		
		// Both objects are looked up every frame. If either tag is missing, the lookup gives null
		// and the next line throws.
		Player = GameObject.FindGameObjectWithTag("Player");
		Target = GameObject.FindGameObjectWithTag("PickPoint");

		Vector3 targetDir = Target.transform.position - Player.transform.position;
		float angle = Vector3.Angle(targetDir, Player.transform.forward);

		// Detect if the player is looking toward or away from target
		Vector3 cross = Vector3.Cross(targetDir, Player.transform.forward);
		// Vector3.Angle is unsigned (0 to 180). This sign tells which side of the car the target
		// is on.
		angle *= Mathf.Sign(Vector3.Dot(cross, Player.transform.up));
		if (ConstantClass.isReversing == true) {
			// The arrow is turned half a circle while reversing.
			gameObject.transform.localEulerAngles = new Vector3(0.0f, 0.0f, angle + 180);

		}
		else {
			gameObject.transform.localEulerAngles = new Vector3(0.0f, 0.0f, angle);	
		}
	}
}
