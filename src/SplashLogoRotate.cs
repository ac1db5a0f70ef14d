/*
 * Shows a spinning splash logo while the next scene loads in the background, then switches to that
 * scene after splashTime seconds. One coroutine starts the load with activation held back; the
 * other spins the logo and releases activation when its wait ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashLogoRotate : MonoBehaviour
{

    public bool isRotating;
    public int speed;
    public AsyncOperation aSyncOperation;
    public string loadLevelName;
    public float splashTime;
    public GameObject SplashPoint;
    private void Start()
    {
        StartCoroutine(SplashDisplay(splashTime));
        StartCoroutine(ASynchronousScene(loadLevelName));
    }

    

    // Update is called once per frame
    void Update()
    {
        RotatePoint();
    }
    public void RotatePoint()
    {
        if(isRotating && SplashPoint != null)
        {
            // speed is in degrees per second around z; scaling by deltaTime makes the spin
            // independent of frame rate, so speed 90 gives a quarter turn per second.
            SplashPoint.transform.Rotate(0, 0, Time.deltaTime * speed);
        }
    }
    IEnumerator SplashDisplay(float waitTime)
    {
        isRotating = true;
        yield return new WaitForSeconds(waitTime);
        aSyncOperation.allowSceneActivation = true;
        isRotating = false;
    }
    IEnumerator ASynchronousScene(string scene)
    {
        yield return null;
        aSyncOperation = SceneManager.LoadSceneAsync(scene);
        // With activation off, Unity loads the scene but does not switch to it until SplashDisplay
        // sets this back to true, so the splash lasts at least splashTime.
        aSyncOperation.allowSceneActivation = false;
    }
}
