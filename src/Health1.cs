using UnityEngine;
using UnityEngine.UI;

public class Health1 : MonoBehaviour
{

    public Slider H;

	//variable to store the healthpoints the player has
	public int HealthPoints = 500;

	void Start ()
	{

        //slider

        H.maxValue = HealthPoints;
	    // Drains 2 points per second after a 1 second delay. From 500, the 250th tick reaches zero
	    // at about 250 seconds.
	    InvokeRepeating("HealthDecrement",1,1);
    }

    public void HealthDecrement()
    {

        HealthPoints -= 2;
        // Clamped at zero. The repeat keeps running, so levelFail is called again every second
        // afterwards.
        if (HealthPoints <= 0)
        {
            HealthPoints = 0;
            CanvasScript.Instance.levelFail();
        }
    }
	// Update is called once per frame
	void Update ()
	{
	    // The slider mirrors HealthPoints every frame. maxValue comes from the starting value, so
	    // it starts full.
	    H.value = HealthPoints;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }



}
