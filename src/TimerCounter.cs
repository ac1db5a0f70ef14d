/*
 * Runs a countdown on this object's Text, shown as MM:SS, and fails the level once when the time
 * runs out.
 */
using UnityEngine;
using UnityEngine.UI;


public class TimerCounter : MonoBehaviour
{
    float TimerForMinutes, TimerForSeconds;
    Text TimerMinutesText;
    public float mytime = 1000f;
    bool check=true;
    void Start()
    {
        
        TimerMinutesText = gameObject.GetComponent<Text>();
    }
    void Update()
    {
        if (mytime > .4)
        {
            mytime -= Time.deltaTime;
            TimerForMinutes = Mathf.Floor(mytime / 60);
            // Example: mytime 1000 gives floor(1000 / 60) = 16 and floor(1000 % 60) = 40, shown as
            // 16:40.
            TimerForSeconds = Mathf.Floor(mytime % 60);
            TimerMinutesText.text = TimerForMinutes.ToString("00") + ":" + TimerForSeconds.ToString("00");
        }
        else
        if (mytime < .5&&check)
        {
            CanvasScript.Instance.levelFail();
            check = false;
        }
    }
}
