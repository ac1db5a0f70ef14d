/*
 * Plays the brake sound once per race press: RacePressed arms BrakeBool, and BrakePressed plays
 * the clip only when armed and not already playing, then disarms.
 */
using UnityEngine;

public class BrakeSound : MonoBehaviour
{
    public GameObject brakeSound;
    public bool BrakeBool;
    // Use this for initialization
    void Start()
    {
        brakeSound = GameObject.Find("BrakeS");

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void BrakePressed()
    {
        if (BrakeBool)
        {
            if (!brakeSound.GetComponent<AudioSource>().isPlaying)
            {
                brakeSound.GetComponent<AudioSource>().Play();
                BrakeBool = false;

            }
        }
    }
    public void RacePressed()
    {
        BrakeBool = true;
    }
}
