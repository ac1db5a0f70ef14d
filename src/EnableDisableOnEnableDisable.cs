/*
 * Sets other objects' active state from this object's own enable and disable events. On enable,
 * ActivateObjects runs at once, or after delay seconds through a coroutine when EnableWithDelay is
 * set. It shows objectsToEnable and hides objectsToDisable and objectsToDisableOnEnable. On
 * disable, objectsToDisableOnDisable is hidden and objectsToDisableOnEnable is shown again. Null
 * entries are skipped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnableDisableOnEnableDisable : MonoBehaviour
{
    public GameObject [] objectsToEnable;
    public GameObject [] objectsToDisable;

    public bool EnableWithDelay;

    public GameObject[] objectsToDisableOnDisable;

    public GameObject[] objectsToDisableOnEnable;
    /// <summary>
    /// Seconds to wait before ActivateObjects when EnableWithDelay is true; with 1, the lists
    /// change one second after enabling.
    /// </summary>
    public float delay=1;
    private void OnDisable()
    {
        Debug.Log("oNDISABLE ");

        foreach (GameObject obj in objectsToDisableOnDisable)
        {
            if (obj != null)
                obj.SetActive(false);
        }

        // Hidden on enable, so this list is shown again on disable.
        foreach (GameObject obj in objectsToDisableOnEnable)
        {
            if (obj != null)
                obj.SetActive(true);
        }
    }
    public void SetActiveFalse(GameObject Obj)
    {
        Obj.SetActive(false);
    }
    public void SetActiveSelfFalse()
    {
        gameObject.SetActive(false);
    }
    public void SetActiveTrue(GameObject Obj)
    {
        Obj.SetActive(true);
    }

    IEnumerator CallAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        ActivateObjects();
    }
    private void OnEnable()
    {
        if (EnableWithDelay)
            StartCoroutine(CallAfterDelay(delay));
        else
            ActivateObjects();
    }

    private void ActivateObjects()
    {
        foreach (GameObject obj in objectsToEnable)
        {
            if (obj != null)
                obj.SetActive(true);
        }
        foreach (GameObject obj in objectsToDisable)
        {
            if (obj != null)
                obj.SetActive(false);
        }
        // This loop runs last, so an object that is also in objectsToEnable ends up hidden.
        foreach (GameObject obj in objectsToDisableOnEnable)
        {
            if (obj != null)
                obj.SetActive(false);
        }
    }
}
