/*
 * Runs an endless sky cycle and an endless rain and snow alternation from a random starting point.
 * Start picks r as 0, 1 or 2, because the integer Random.Range excludes its upper bound, then sets
 * the skybox and starts one coroutine for each loop. Each sky coroutine waits, activates
 * FadeImage, switches the skybox and starts the next stage, so morning leads to noon, evening,
 * night and back to morning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DayToNightTransition : MonoBehaviour
{
    public GameObject LightCamera, DirectionalLight;
    public Material Morning, Noon, Evening, Night;

    public GameObject FadeImage;
    public Animator Anim;

    public GameObject Rain;
    public GameObject Snow;

    /// <summary>
    /// Starting stage of the cycle, chosen once in Start.
    /// </summary>
    int r;


    // Use this for initialization
    void Start()
    {

        // Replaces any Animator assigned in the inspector with the one on DirectionalLight.
        Anim = DirectionalLight.GetComponent<Animator>();
        r= Random.Range(0, 3);
        if(r==0)
        {
            LightCamera.GetComponent<Skybox>().material = Morning;
            // SnowOff waits 50 seconds, then turns rain on and snow off; after that, rain and snow
            // swap every 50 seconds.
            StartCoroutine(MorningOff(50f));
            StartCoroutine(SnowOff(50f));
        }
        if (r == 1)
        {
            LightCamera.GetComponent<Skybox>().material = Noon;
            DirectionalLight.SetActive(false);
            StartCoroutine(NoonOff(50f));
            StartCoroutine(RainOff(50f));

        }
        if (r == 2)
        {
            LightCamera.GetComponent<Skybox>().material = Evening;
            DirectionalLight.SetActive(false);
            StartCoroutine(EveningOff(50f));
            StartCoroutine(SnowOff(50f));

        }
        if (r == 3)
        {
            LightCamera.GetComponent<Skybox>().material = Night;
            DirectionalLight.SetActive(false);
            StartCoroutine(RainOff(50f));

        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The directional light comes on as soon as morning begins. After the wait, the Animator Speed
    /// parameter is set to 1, and noon reached from morning lasts only 10 seconds.
    /// </summary>
    IEnumerator MorningOff(float waitTime)
    {
        DirectionalLight.SetActive(true);
        Debug.Log("Red Off Yellow On");
        yield return new WaitForSeconds(waitTime);
        FadeImage.SetActive(true);
        LightCamera.GetComponent<Skybox>().material = Noon;
        StartCoroutine(NoonOff(10f));
        Anim.SetFloat("Speed",1);

    }
    IEnumerator NoonOff(float waitTime)
    {
        Debug.Log("Yellow Off Green On");
        yield return new WaitForSeconds(waitTime);
        FadeImage.SetActive(true);
        LightCamera.GetComponent<Skybox>().material = Evening;
        StartCoroutine(EveningOff(50f));
        // The light goes off when noon ends, so it stays off through evening and night until
        // MorningOff turns it back on.
        DirectionalLight.SetActive(false);

    }
    IEnumerator EveningOff(float waitTime)
    {
        Debug.Log("Green Off Red On");
        yield return new WaitForSeconds(waitTime);
        FadeImage.SetActive(true);
        LightCamera.GetComponent<Skybox>().material = Night;
        StartCoroutine(NightOff(50f));

    }

    IEnumerator NightOff(float waitTime)
    {
        Debug.Log("Green Off Red On");
        yield return new WaitForSeconds(waitTime);
        FadeImage.SetActive(true);
        LightCamera.GetComponent<Skybox>().material = Morning;
        StartCoroutine(MorningOff(50f));

    }
    IEnumerator RainOff(float waitTime)
    {
        Debug.Log("Yellow Off Green On");
        yield return new WaitForSeconds(waitTime);
        FadeImage.SetActive(true);
        Rain.SetActive(false);
        Snow.SetActive(true);
        StartCoroutine(SnowOff(50f));
    }
    IEnumerator SnowOff(float waitTime)
    {
        Debug.Log("Green Off Red On");
        yield return new WaitForSeconds(waitTime);
        FadeImage.SetActive(true);
        Rain.SetActive(true);
        Snow.SetActive(false);
        StartCoroutine(RainOff(50f));
    }


}
