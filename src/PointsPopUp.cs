/*
 * Turns driving events into score changes and on-screen feedback. Every public method spawns a
 * popup prefab under Canvas, destroys it after 9 seconds, and adds to or subtracts from the
 * PointsPlayerPrefs total, saving it at once. Rewards play PointsCollectionSound, while penalties
 * vibrate and log. Every penalty raises the shared LevelFailCounter, which Update watches. Red
 * signal, seat belt, solid line and collision penalties also keep their own counts, and any of
 * these can call CanvasScript.Instance.levelFail. Other scripts reach these methods through the
 * static Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointsPopUp : MonoBehaviour
{
    public AudioSource PointsCollectionSound;

    /// <summary>
    /// Popup prefabs, one per event kind; every one except the pick-points prefab must carry a Text
    /// component, because its method sets text and colour on it. Canvas is the parent that every
    /// spawned popup is attached to.
    /// </summary>
    public GameObject NoLeftTurnText, NoRightTurnText, TextToBeInstantiatedLI, TextToBeInstantiatedRI,TextToBeInstantiatedLISuccess, TextToBeInstantiatedRISuccess, TextToBeInstantiatedSolidLine, TextToBeInstantiatedSeatBelt, TextToBeInstantiatedRedSignal, TextToBeInstantiatedPickPoints, TextToBeInstantiatedSmashed, TextToBeInstantiatedWrongBlinker, TextToBeInstantiatedSeatBeltOn, TextToBeInstantiatedParkingSuccessful, Canvas;

    /// <summary>
    /// Assigned in Start, so it stays null until this component's first frame; if more than one
    /// instance starts, the last one to start is kept.
    /// </summary>
    public static PointsPopUp Instance = null;
    /// <summary>
    /// Per-kind penalty counts that are never reset here; because the check uses ==, each kind
    /// fails the level only on exactly its third hit, not on later ones.
    /// </summary>
    private int counterSolidLine, counterSeatBelt, counterRedSignal, counterCarHitPoints;
    /// <summary>
    /// Total of all penalty kinds, static so it is shared across instances; Start zeroes it, and
    /// Update zeroes it again after it triggers a failure.
    /// </summary>
    public static int LevelFailCounter;
    /// <summary>
    /// Compared with ==; a value of 0 or below turns the shared failure off.
    /// </summary>
    public int LevelToBeFailedOnCounter;

    private void Start()
    {
        Instance = this;
        // A static field keeps its value across scene loads, so clearing it here stops penalties
        // counted in an earlier level from carrying over.
        LevelFailCounter = 0;
        
    }
    private void Update()
    {
        // Example: with LevelToBeFailedOnCounter set to 4, two missed indicators, one skipped turn
        // and one solid line crossing reach 4, and the level fails on the next frame. The count
        // then returns to 0, so the check does not fire every frame while the value sits at the
        // target.
        if (LevelToBeFailedOnCounter > 0 && LevelFailCounter == LevelToBeFailedOnCounter)
        {
            CanvasScript.Instance.levelFail();
            LevelFailCounter = 0;
        }   
    }
    public void PickPointsPoints()
    {
        GameObject a = Instantiate(TextToBeInstantiatedPickPoints);
        // Passing false keeps the prefab's local position and scale relative to the canvas instead
        // of preserving its world placement.
        a.transform.SetParent(Canvas.transform, false);
        Destroy(a.gameObject, 9);
        // GetInt yields 0 when the key has never been saved, so the first reward starts from 0;
        // Save writes the new total to disk immediately.
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) + 300);
        PlayerPrefs.Save();
        PointsCollectionSound.Play();
    }
    public void SeatBeltOnPoints()
    {
        GameObject a = Instantiate(TextToBeInstantiatedSeatBeltOn);
        a.transform.SetParent(Canvas.transform, false);
        TextToBeInstantiatedSeatBeltOn.GetComponent<Text>().text = "Great Seat Belt On!!  +300 xp";
        TextToBeInstantiatedSeatBeltOn.GetComponent<Text>().color = Color.green;
        Destroy(a.gameObject, 9);
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) + 300);
        PlayerPrefs.Save();
        PointsCollectionSound.Play();
    }
    public void LIPoints()
    {
        GameObject a = Instantiate(TextToBeInstantiatedLISuccess);
        a.transform.SetParent(Canvas.transform, false);
        TextToBeInstantiatedLISuccess.GetComponent<Text>().text = "Great !!  +300 xp";
        TextToBeInstantiatedLISuccess.GetComponent<Text>().color = Color.green;
        Destroy(a.gameObject, 9);
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) + 300);
        PlayerPrefs.Save();
        PointsCollectionSound.Play();
    }
    public void RIPoints()
    {
        GameObject a = Instantiate(TextToBeInstantiatedRISuccess);
        a.transform.SetParent(Canvas.transform, false);
        TextToBeInstantiatedRISuccess.GetComponent<Text>().text = "Great!!  +300 xp";
        TextToBeInstantiatedRISuccess.GetComponent<Text>().color = Color.green;
        Destroy(a.gameObject, 9);
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) + 300);
        PlayerPrefs.Save();
        PointsCollectionSound.Play();
    }
    public void ParkingSuccessFulPoints()
    {
        GameObject a = Instantiate(TextToBeInstantiatedParkingSuccessful);
        a.transform.SetParent(Canvas.transform, false);
        TextToBeInstantiatedParkingSuccessful.GetComponent<Text>().text = "Parking Successful !!  +500 xp";
        TextToBeInstantiatedParkingSuccessful.GetComponent<Text>().color = Color.green;
        Destroy(a.gameObject, 9);
        // Parking is the only reward worth 500; the other rewards add 300.
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) + 500);
        PlayerPrefs.Save();
        PointsCollectionSound.Play();
    }
    public void RedSignalPoints()
    {
        Handheld.Vibrate();
        GameObject a = Instantiate(TextToBeInstantiatedRedSignal);
        a.transform.SetParent(Canvas.transform, false);
        TextToBeInstantiatedRedSignal.GetComponent<Text>().text = "Signal Violation -100 xp";
        TextToBeInstantiatedRedSignal.GetComponent<Text>().color = Color.red;
        Destroy(a.gameObject, 9);
        // The total has no floor, so penalties can push it below zero, for example 0 - 100 = -100
        // on a fresh install.
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - 100);
        PlayerPrefs.Save();
        counterRedSignal++;
        LevelFailCounter++;
        // Only the exact third red-signal violation fails the level here, independently of
        // LevelToBeFailedOnCounter; the shared count has already been raised one line above.
        if (counterRedSignal == 3)
        {
            CanvasScript.Instance.levelFail();
        }
        Debug.Log("Signal Violation -100 xp");
    }
    public void SeatBeltPoints()
    {
        Handheld.Vibrate();
        GameObject a = Instantiate(TextToBeInstantiatedSeatBelt);
        a.transform.SetParent(Canvas.transform, false);
        TextToBeInstantiatedSeatBelt.GetComponent<Text>().text = "No Seat Belt On -100 xp";
        TextToBeInstantiatedSeatBelt.GetComponent<Text>().color = Color.red;
        Destroy(a.gameObject, 9);
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - 100);
        PlayerPrefs.Save();
        counterSeatBelt++;
        LevelFailCounter++;
        if (counterSeatBelt == 3)
        {
            CanvasScript.Instance.levelFail();
        }
        Debug.Log("No Seat Belt On -100 xp");
    }
    public void SolidLinePoints()
    {
        Handheld.Vibrate();
        GameObject a = Instantiate(TextToBeInstantiatedSolidLine);
        a.transform.SetParent(Canvas.transform, false);
        TextToBeInstantiatedSolidLine.GetComponent<Text>().text = "Solid Line Crossed -100 xp";
        TextToBeInstantiatedSolidLine.GetComponent<Text>().color = Color.red;
        Destroy(a.gameObject, 9);
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - 100);
        PlayerPrefs.Save();
        counterSolidLine++;
        LevelFailCounter++;
        if (counterSolidLine == 3)
        {
            CanvasScript.Instance.levelFail();
        }
        Debug.Log("Solid Line Crossed -100 xp");
    }
    /// <summary>
    /// Indicator and turn penalties keep no per-kind count, so they can lead to failure only
    /// through LevelFailCounter and Update.
    /// </summary>
    public void NoLeftIndicatorPressedPoints()
    {
        Handheld.Vibrate();
        GameObject a = Instantiate(TextToBeInstantiatedLI);
        a.transform.SetParent(Canvas.transform, false);
        TextToBeInstantiatedLI.GetComponent<Text>().text = "Left Indicator not Pressed -100 xp";
        TextToBeInstantiatedLI.GetComponent<Text>().color = Color.red;
        Destroy(a.gameObject, 9);
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - 100);
        PlayerPrefs.Save();
        LevelFailCounter++;
        Debug.Log("Left Indicator not Pressed -100 xp");
    }
    public void NoLeftTurnTaken()
    {
        Handheld.Vibrate();
        GameObject a = Instantiate(NoLeftTurnText);
        a.transform.SetParent(Canvas.transform, false);
        NoLeftTurnText.GetComponent<Text>().text = "No Left Turn Taken -100 xp";
        NoLeftTurnText.GetComponent<Text>().color = Color.red;
        Destroy(a.gameObject, 9);
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - 100);
        PlayerPrefs.Save();
        LevelFailCounter++;
        Debug.Log("No Left Turn Taken -100 xp");
    }
    public void NoRightTurnTaken()
    {
        Handheld.Vibrate();
        GameObject a = Instantiate(NoRightTurnText);
        a.transform.SetParent(Canvas.transform, false);
        NoRightTurnText.GetComponent<Text>().text = "No Right Turn Taken -100 xp";
        NoRightTurnText.GetComponent<Text>().color = Color.red;
        Destroy(a.gameObject, 9);
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - 100);
        PlayerPrefs.Save();
        LevelFailCounter++;
        Debug.Log("No Right Turn Taken -100 xp");
    }
    public void NoRightIndicatorPressedPoints()
    {
        Handheld.Vibrate();
        GameObject a = Instantiate(TextToBeInstantiatedRI);
        a.transform.SetParent(Canvas.transform, false);
        TextToBeInstantiatedRI.GetComponent<Text>().text = "Right Indicator not Pressed -100 xp";
        TextToBeInstantiatedRI.GetComponent<Text>().color = Color.red;
        Destroy(a.gameObject, 9);
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - 100);
        PlayerPrefs.Save();
        LevelFailCounter++;
        Debug.Log("Right Indicator not Pressed -100 xp");
    }
    public void CarHitPoint()
    {
        Handheld.Vibrate();
        GameObject a = Instantiate(TextToBeInstantiatedSmashed);
        a.transform.SetParent(Canvas.transform, false);
        TextToBeInstantiatedSmashed.GetComponent<Text>().text = "Smashed -100 xp";
        TextToBeInstantiatedSmashed.GetComponent<Text>().color = Color.red;
        Destroy(a.gameObject, 9);
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - 100);
        PlayerPrefs.Save();
        LevelFailCounter++;
        // Collisions keep their own count, like the signal, seat belt and solid line penalties,
        // and fail the level on the third hit.
        counterCarHitPoints++;
        if (counterCarHitPoints == 3)
        {
            CanvasScript.Instance.levelFail();
        }
        Debug.Log("Smashed -100 xp");
    }
}
