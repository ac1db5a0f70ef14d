using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter (Collider C)
    {
		// The level fails the moment a "MyCar" collider enters. Each later entry calls levelFail
		// again.
		if(C.gameObject.tag=="MyCar")
        {
            CanvasScript.Instance.levelFail();
		}
	}

    IEnumerator Wait(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        CanvasScript.Instance.levelFail();
    }
}
