/*
 * Adds up the distance the object tagged Player moves, frame by frame, and shows that distance
 * together with points derived from it.
 */
using UnityEngine;
using UnityEngine.UI;


public class distancecal : MonoBehaviour
{

    public Text dist, points;
    float distanceTravelled;
    Vector3 lastPosition;
    public int mypoints;
    public GameObject Vehicle;
    public float initial ;
    public float CashInceremet = 100f;
    void Start()
    {
        // Overrides any Vehicle set in the inspector with the first Player-tagged object found.
        Vehicle = GameObject.FindGameObjectWithTag("Player");
        lastPosition = Vehicle.transform.position;
    }
    void Update()
    {
        distanceTravelled += Vector3.Distance(Vehicle.transform.position, lastPosition);
        lastPosition = Vehicle.transform.position;
        int dis = Mathf.CeilToInt(distanceTravelled);
        dist.text = dis.ToString();
        // Integer division awards 5 points per full 100 units: a rounded distance of 250 gives
        // (250 / 100) * 5 = 10.
        mypoints = (dis / 100) * 5;
        points.text = mypoints.ToString();

        // initial advances by at most one CashInceremet per frame, following the last threshold
        // the distance has passed.
        if (distanceTravelled > initial+CashInceremet)
        {
            initial += CashInceremet;

        }
    }
}
