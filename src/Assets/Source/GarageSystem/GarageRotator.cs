/*
 * Spins the GameObject it is attached to around its own Y axis, turning by ratationSpeed degrees
 * per second each frame.
 */
namespace Assets.Source.GarageSystem
{
    using UnityEngine;

    public class GarageRotator : MonoBehaviour
    {
        public float ratationSpeed = 5f;
        private Transform owner;
        private float time;

        private Vector3 rotationDir = Vector3.zero;
        // Use this for initialization
        public void Start()
        {
            owner = transform;
        }

        // Update is called once per frame
        public void Update()
        {
            autoRotate();
        }


        private void autoRotate()
        {
            time = Time.deltaTime;
            // Scaling by frame time keeps the speed steady: with 5, one full turn takes 72
            // seconds.
            rotationDir = new Vector3(0, time * ratationSpeed, 0);
            owner.Rotate(rotationDir, Space.Self);
        }
    }


}
