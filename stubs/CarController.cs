// Stand-in for the Standard Assets car controller, outside code: only the members the scripts read.
// BrakeInput and HB hold the driver's brake and handbrake input; CurrentSpeed is the Rigidbody's speed in km/h.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarController : MonoBehaviour
    {
        public float BrakeInput, HB;

        public float CurrentSpeed
        {
            get { return GetComponent<Rigidbody>().velocity.magnitude * 3.6f; }
        }
    }
}
