/*
 * Handles the dashboard buttons by toggling shared flags in ConstantClass and swapping button
 * sprites to match. Headlights, weather and sky each step through a three-state cycle stored as
 * two static booleans, and the weather and sky buttons are then locked for three seconds by a
 * coroutine that re-enables them. The left, right and caution buttons clear each other's flags, so
 * after a press at most one of them is set. Once started, the seat-belt reminder repeats every ten
 * seconds until SeatBelt sets the flag and the next tick cancels the repeating call.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CarButtonFunctions : MonoBehaviour
{

    /// <summary>
    /// Each control has a pressed and a plain sprite; the light, sky and weather sprites show the
    /// current stage of their cycle.
    /// </summary>
    public Sprite PressedSeatBelt, PressedWarning, PressedLeftIndicator,
        PressedRightIndicator, SeatBeltSimple, WarningSimple, LeftIndicatorSimple,
        RightIndicatorSimple, LightS, LightDarkS, NoLightS, DayS, EveningS, NightS, RainS, SnowS, NothingS;

    public GameObject RainSnowButton, SkyboxButton;
    //Left And Right Indicators Gameobject
    public GameObject SeatBeltBtn, LightBtn, WarningButton, LeftIndicatorBtn, RightIndicatorBtn;
    public GameObject SkyBoxCamera;
    public Material DaySkyBoxMaterial, NightSkyBoxMaterial, EveningSkyBoxMaterial;
    public GameObject Day, Evening, Night, Rain, Snow;
    public float SteerValue;
    public float SteerValueFloor;
    public GameObject LeftIndicatorButton;
    public GameObject RightIndicatorButton;
    public bool LIndicator = false;
    public bool RIndicator = false;

    /// <summary>
    /// Set only by SeatBelt; SeatBeltPromptUpdate reads it to decide whether to keep reminding.
    /// </summary>
    public bool seatBelt = false;

    public GameObject seatBeltBtn;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    void FixedUpdate()
    {
    }


    //Car Lights On and Off Method
    public void CarLightsPrompt()
    {

        //for changing the sprite of LightButton
        if (ConstantClass.CarHeadLights1 == false && ConstantClass.CarHeadLights2 == false)
        {
            // Headlights go from off, to CarHeadLights1 only, to both, then back to off. A state
            // where only CarHeadLights2 is set matches no branch, so the press does nothing.
            ConstantClass.CarHeadLights1 = true;

            LightBtn.GetComponent<Image>().sprite = LightS;

        }
        else if (ConstantClass.CarHeadLights1 == true && ConstantClass.CarHeadLights2 == false)
        {
            ConstantClass.CarHeadLights2 = true;

            LightBtn.GetComponent<Image>().sprite = LightDarkS;

        }
        else if (ConstantClass.CarHeadLights2 == true && ConstantClass.CarHeadLights1 == true)
        {
            LightBtn.GetComponent<Image>().sprite = NoLightS;
            ConstantClass.CarHeadLights1 = false;
            ConstantClass.CarHeadLights2 = false;

        }
    }
    public void RainSnowPrompt()
    {

        // Weather cycles none, rain, snow, none; the snow state keeps Rain true alongside Snow, so
        // both flags true means snow. Snow set without Rain matches no branch.
        if (ConstantClass.Snow == false && ConstantClass.Rain == false)
        {
            ConstantClass.Rain = true;
            ConstantClass.Snow = false;
            Rain.SetActive(true);
            RainSnowButton.GetComponent<Image>().sprite = RainS;
            // Disabling the Button and its raycast target blocks further presses until
            // RainSnowButtonWait restores them three seconds later.
            RainSnowButton.GetComponent<Button>().enabled = false;
            RainSnowButton.GetComponent<Image>().raycastTarget = false;
            StartCoroutine(RainSnowButtonWait(3f));
            Debug.Log("Here");
        }
        else if (ConstantClass.Snow == false && ConstantClass.Rain == true)
        {
            ConstantClass.Snow = true;
            Snow.SetActive(true);
            Rain.SetActive(false);
            RainSnowButton.GetComponent<Image>().sprite = SnowS;
            RainSnowButton.GetComponent<Button>().enabled = false;
            RainSnowButton.GetComponent<Image>().raycastTarget = false;
            StartCoroutine(RainSnowButtonWait(3f));
            Debug.Log("There");
        }
        else if (ConstantClass.Rain == true && ConstantClass.Snow == true)
        {
            ConstantClass.Snow = false;
            ConstantClass.Rain = false;
            Rain.SetActive(false);
            Snow.SetActive(false);
            RainSnowButton.GetComponent<Image>().sprite = NothingS;
            RainSnowButton.GetComponent<Button>().enabled = false;
            RainSnowButton.GetComponent<Image>().raycastTarget = false;
            StartCoroutine(RainSnowButtonWait(3f));
            Debug.Log("Where");

        }

    }
    public void LeftIndicatorPrompt()
    {
        // Clearing the caution and right flags first keeps the indicators exclusive; LI is set and
        // cleared together with LeftIndicatorLight in both branches.
        ConstantClass.CautionLights = false;
        ConstantClass.RightIndicatorLight = false;
        if (ConstantClass.LeftIndicatorLight == false)
        {
            ConstantClass.LeftIndicatorLight = true;
            ConstantClass.LI = true;
            LeftIndicatorBtn.GetComponent<Image>().sprite = PressedLeftIndicator;
            // The other buttons are reset to their plain sprites only when the left indicator is
            // switched on.
            WarningButton.GetComponent<Image>().sprite = WarningSimple;
            RightIndicatorBtn.GetComponent<Image>().sprite = RightIndicatorSimple;

        }


        else
        {
            ConstantClass.LI = false;
            ConstantClass.LeftIndicatorLight = false;
            LeftIndicatorBtn.GetComponent<Image>().sprite = LeftIndicatorSimple;
        }
    }
    public void RightIndicatorPrompt()
    {
        // Mirror of LeftIndicatorPrompt for the right side, using RI and RightIndicatorLight.
        ConstantClass.CautionLights = false;
        ConstantClass.LeftIndicatorLight = false;
        if (ConstantClass.RightIndicatorLight == false)
        {
            ConstantClass.RightIndicatorLight = true;
            ConstantClass.RI = true;
            RightIndicatorBtn.GetComponent<Image>().sprite = PressedRightIndicator;
            LeftIndicatorBtn.GetComponent<Image>().sprite = LeftIndicatorSimple;
            WarningButton.GetComponent<Image>().sprite = WarningSimple;
        }
        else
        {
            ConstantClass.RI = false;
            ConstantClass.RightIndicatorLight = false;
            RightIndicatorBtn.GetComponent<Image>().sprite = RightIndicatorSimple;

        }
    }

    public void CautionButtonPrompt()
    {
        // Caution clears both indicator light flags but leaves LI and RI as they are.
        ConstantClass.LeftIndicatorLight = false;
        ConstantClass.RightIndicatorLight = false;
        if (ConstantClass.CautionLights == false)
        {
            ConstantClass.CautionLights = true;
            WarningButton.GetComponent<Image>().sprite = PressedWarning;
            RightIndicatorBtn.GetComponent<Image>().sprite = RightIndicatorSimple;
            LeftIndicatorBtn.GetComponent<Image>().sprite = LeftIndicatorSimple;
        }
        else
        {
            ConstantClass.CautionLights = false;
            WarningButton.GetComponent<Image>().sprite = WarningSimple;

        }
    }

    public void SeatBelt()
    {
        // The pressed sprite and the animation belong to seatBeltBtn, while the Button that gets
        // disabled belongs to SeatBeltBtn; both must be assigned. Because the button is disabled
        // afterwards, PointsPopUp awards the fastening points once.
        seatBeltBtn.GetComponent<Image>().sprite = PressedSeatBelt;
        seatBelt = true;
        if (seatBelt)
        {
            seatBeltBtn.GetComponent<Animation>().Stop();
            PointsPopUp.Instance.SeatBeltOnPoints();
            SeatBeltBtn.GetComponent<Button>().enabled = false;
        }
    }


    public void SeatBeltPromptUpdate()
    {
        // While unfastened, each tick calls PointsPopUp.SeatBeltPoints and replays the blink
        // animation. Once fastened, CancelInvoke stops every pending Invoke on this component, not
        // only this one.
        if (seatBelt == false)
        {
            PointsPopUp.Instance.SeatBeltPoints();
            seatBeltBtn.GetComponent<Animation>().Play();
        }
        else
        {
            CancelInvoke();
        }
    }


    public bool WrongTurn;

    /// <summary>
    /// Guards SeatBeltPrompt so that the repeating reminder is scheduled only once.
    /// </summary>
    public bool OnTimeCheck;

    //Seat Belt Method
    public void SeatBeltPrompt()
    {
        if (OnTimeCheck == false)
        {
            // The first tick comes after 1 second, then one every 10 seconds, for example at 1, 11
            // and 21 seconds, until the belt is fastened.
            InvokeRepeating("SeatBeltPromptUpdate", 1, 10);
            OnTimeCheck = true;

        }

    }

    public void SkyBoxChange()
    {
        // The sky cycles day, evening, night, day; night is Evening and Night both true. Each step
        // toggles the matching scene objects, puts the material on SkyBoxCamera's Skybox and locks
        // the button for three seconds.
        if (ConstantClass.Night == false && ConstantClass.Evening == false)
        {
            ConstantClass.Evening = true;
            ConstantClass.Night = false;
            Evening.SetActive(true);
            Day.SetActive(false);
            SkyBoxCamera.GetComponent<Skybox>().material = EveningSkyBoxMaterial;
            SkyboxButton.GetComponent<Image>().sprite = EveningS;
            SkyboxButton.GetComponent<Button>().enabled = false;
            SkyboxButton.GetComponent<Image>().raycastTarget = false;
            StartCoroutine(SkyBoxButtonWait(3f));
            Debug.Log("Here");
        }
        else if (ConstantClass.Night == false && ConstantClass.Evening == true)
        {
            ConstantClass.Night = true;
            Night.SetActive(true);
            Evening.SetActive(false);
            SkyBoxCamera.GetComponent<Skybox>().material = NightSkyBoxMaterial;
            SkyboxButton.GetComponent<Image>().sprite = NightS;
            SkyboxButton.GetComponent<Button>().enabled = false;
            SkyboxButton.GetComponent<Image>().raycastTarget = false;
            StartCoroutine(SkyBoxButtonWait(3f));
            Debug.Log("There");
        }
        else if (ConstantClass.Evening == true && ConstantClass.Night == true)
        {
            ConstantClass.Night = false;
            ConstantClass.Evening = false;
            Evening.SetActive(false);
            Night.SetActive(false);
            Day.SetActive(true);
            SkyBoxCamera.GetComponent<Skybox>().material = DaySkyBoxMaterial;
            SkyboxButton.GetComponent<Image>().sprite = DayS;
            SkyboxButton.GetComponent<Button>().enabled = false;
            SkyboxButton.GetComponent<Image>().raycastTarget = false;
            StartCoroutine(SkyBoxButtonWait(3f));
            Debug.Log("Where");

        }
    }
    /// <summary>
    /// Restores the sky button after waitTime seconds, undoing the lock set in SkyBoxChange.
    /// </summary>
    IEnumerator SkyBoxButtonWait(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        SkyboxButton.GetComponent<Button>().enabled = true;
        SkyboxButton.GetComponent<Image>().raycastTarget = true;
    }
    /// <summary>
    /// Same as SkyBoxButtonWait, for the weather button.
    /// </summary>
    IEnumerator RainSnowButtonWait(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        RainSnowButton.GetComponent<Button>().enabled = true;
        RainSnowButton.GetComponent<Image>().raycastTarget = true;
    }
}
