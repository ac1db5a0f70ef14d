/*
 * Shows only the car chosen by ConstantClass.CarSelected, and only if that car's PlayerPrefs entry
 * is 1. Awake hides all five cars first so that no other car stays active, and Update calls
 * MoPubAds.hideBanner on every frame.
 */
using UnityEngine;

public class CarsActivation : MonoBehaviour {
    public GameObject Car0, Car1, Car2, Car3, Car4;
    // Use this for initialization
    void Awake () {
        Car0.SetActive(false);
        Car1.SetActive(false);
        Car2.SetActive(false);
        Car3.SetActive(false);
        Car4.SetActive(false);
        // GetInt returns 0 for a missing key, so a car whose key was never saved stays hidden. A
        // CarSelected outside 0 to 4 leaves all cars hidden.
        if (((PlayerPrefs.GetInt (ConstantClass.Car0PlayerPrefs)) == 1)&&(ConstantClass.CarSelected==0))
        {
			Car0.SetActive(true);
		    Debug.Log("Car1");
            
		}
		if (((PlayerPrefs.GetInt (ConstantClass.Car1PlayerPrefs)) == 1) && (ConstantClass.CarSelected == 1))
        {
			Car1.SetActive(true);
            Debug.Log("Car2");
        }
		if (((PlayerPrefs.GetInt (ConstantClass.Car2PlayerPrefs)) == 1) && (ConstantClass.CarSelected == 2))
        {
			Car2.SetActive(true);
            Debug.Log("Car3");
        }
		if (((PlayerPrefs.GetInt (ConstantClass.Car3PlayerPrefs)) == 1) && (ConstantClass.CarSelected == 3))
        
			{
			Car3.SetActive (true);
			Debug.Log ("Car4");
        }
		if (((PlayerPrefs.GetInt (ConstantClass.Car4PlayerPrefs)) == 1) && (ConstantClass.CarSelected == 4))
        
			{
			Car4.SetActive (true);
			Debug.Log ("Car5");
			}

	}

	// Update is called once per frame
	void Update () {
        MoPubAds.hideBanner();

	}
}
