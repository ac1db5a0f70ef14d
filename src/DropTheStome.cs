using UnityEngine;

public class DropTheStome : MonoBehaviour {

    public GameObject Stone;

	// Use this for initialization
	void Start () {



	}

    // Update is called once per frame
    void Update () {

	
	}

    void OnTriggerEnter(Collider C)
    {
        Debug.Log(C.gameObject.name);
        Debug.Log(C.gameObject.tag);
        // Only a collider tagged "MyCar" releases the stone. Clearing isKinematic hands it to
        // physics so it falls.
        if(C.gameObject.tag== "MyCar")
        {
            Debug.Log("Here");
            Stone.GetComponent<Rigidbody>().isKinematic = false;
        }
    }
}
