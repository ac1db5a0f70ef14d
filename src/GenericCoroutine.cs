using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GenericCoroutine : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Unity stops this coroutine on disable, so re-enabling restarts the full three seconds.
    /// </summary>
    IEnumerator Wait(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Each enable hides this object three seconds later.
    /// </summary>
    private void OnEnable()
    {
        StartCoroutine(Wait(3));
    }
}
