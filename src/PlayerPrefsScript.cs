/*
 * Seeds Unity's PlayerPrefs with starting values for seven car keys and a points key when the
 * scene starts, writing a key only if it is not already stored, so saved values carry over between
 * runs. Car0 starts at 1, the other cars at 0, and points start at ConstantClass.points. The
 * Points script reads the points key every frame to show it.
 */
using UnityEngine;

public class PlayerPrefsScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The HasKey guard means a stored value, including one changed later, is never reset here;
        // defaults apply only on a first run or after the store is cleared.
        if(!PlayerPrefs.HasKey(ConstantClass.Car0PlayerPrefs))
        {
            // Car0 is the only car key seeded with 1; Car1 to Car6 start at 0.
            PlayerPrefs.SetInt(ConstantClass.Car0PlayerPrefs, 1);
            Debug.Log("Car0PlayerPrefs " + PlayerPrefs.GetInt(ConstantClass.Car0PlayerPrefs));
        }

        if(!PlayerPrefs.HasKey(ConstantClass.Car1PlayerPrefs))
        {
            PlayerPrefs.SetInt(ConstantClass.Car1PlayerPrefs, 0);
            Debug.Log("Car1PlayerPrefs " + PlayerPrefs.GetInt(ConstantClass.Car1PlayerPrefs));
        }

        if(!PlayerPrefs.HasKey(ConstantClass.Car2PlayerPrefs))
        {
            PlayerPrefs.SetInt(ConstantClass.Car2PlayerPrefs, 0);
            Debug.Log("Car2PlayerPrefs " + PlayerPrefs.GetInt(ConstantClass.Car2PlayerPrefs));
        }

        if(!PlayerPrefs.HasKey(ConstantClass.Car3PlayerPrefs))
        {
            PlayerPrefs.SetInt(ConstantClass.Car3PlayerPrefs, 0);
            Debug.Log("Car3PlayerPrefs " + PlayerPrefs.GetInt(ConstantClass.Car3PlayerPrefs));
        }

        if(!PlayerPrefs.HasKey(ConstantClass.Car4PlayerPrefs))
        {
            PlayerPrefs.SetInt(ConstantClass.Car4PlayerPrefs, 0);
            Debug.Log("Car4PlayerPrefs " + PlayerPrefs.GetInt(ConstantClass.Car4PlayerPrefs));
        }

        if(!PlayerPrefs.HasKey(ConstantClass.Car5PlayerPrefs))
        {
            PlayerPrefs.SetInt(ConstantClass.Car5PlayerPrefs, 0);
            Debug.Log("Car5PlayerPrefs " + PlayerPrefs.GetInt(ConstantClass.Car5PlayerPrefs));
        }

        if(!PlayerPrefs.HasKey(ConstantClass.Car6PlayerPrefs))
        {
            PlayerPrefs.SetInt(ConstantClass.Car6PlayerPrefs, 0);
            Debug.Log("Car6PlayerPrefs " + PlayerPrefs.GetInt(ConstantClass.Car6PlayerPrefs));
        }

        if(!PlayerPrefs.HasKey(ConstantClass.PointsPlayerPrefs))
        {
            // The starting total comes from ConstantClass.points as it stands when this Start
            // runs.
            PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, ConstantClass.points);
            Debug.Log("PointsPlayerPrefs " + PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs));
        }
        else
        {
            // Writes the stored total back unchanged, so an existing points value keeps its
            // number.
            PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs));        
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
