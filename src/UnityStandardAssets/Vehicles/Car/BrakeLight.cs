/*
 * Swaps the brake light texture every frame to follow the assigned CarController: LightOn while
 * BrakeInput or HB is above zero, otherwise LightOff, applied through the Renderer's material.
 */
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class BrakeLight : MonoBehaviour
    {
        public CarController car;

        Renderer m_Renderer;
        public Texture LightOn, LightOff;
        // Use this for initialization
        void Start()
        {
            m_Renderer = GetComponent<Renderer>();
        }

        // Update is called once per frame
        void Update()
        {
            if (car.BrakeInput > 0 || car.HB > 0)
            {
                m_Renderer.material.mainTexture = LightOn;
            }
            else
            {
                m_Renderer.material.mainTexture = LightOff;
            }
        }
    }
}
