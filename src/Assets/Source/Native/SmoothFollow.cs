using UnityEngine;

namespace Assets.Source.Native
{
    /// <summary>
    /// Defines the smooth follow class.
    /// </summary>
    public class SmoothFollow : MonoBehaviour
    {

        /// <summary>
        /// Defines the target transform.
        /// </summary>
        [SerializeField]
        private Transform target;

        /// <summary>
        /// Defines the damping rate the camera.
        /// </summary>
        [SerializeField]
        private float rotationDamping;

        /// <summary>
        /// Defines the height camera damping rate.
        /// </summary>
        [SerializeField]
        private float heightDamping;

        /// <summary>
        /// Defines the distance of the camera from the target.
        /// </summary>
        [SerializeField]
        private float distance = 10.0f;

        /// <summary>
        /// Defines the height of the camera from the target.
        /// </summary>
        [SerializeField]
        private float height = 5.0f;

        /// <summary>
        /// Called when the first frame is active.
        /// </summary>
        private void Start()
        {
        }

        /// <summary>
        /// Called late every frame.
        /// </summary>
        private void LateUpdate()
        {
            // With no target, the camera stays where it is.
            if (!target)
            {
                return;
            }

            float wantedRotationAngle = target.eulerAngles.y;
            float wantedHeight = target.position.y + height;
            float currentRotationAngle = transform.eulerAngles.y;
            float currentHeight = transform.position.y;

            // The damping times deltaTime is the fraction closed each frame. A damping of 3 at 60
            // fps moves 5% of the remaining gap per frame.
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
            Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

            // Only the smoothed yaw is used, so the target's pitch and roll never tilt the
            // camera's offset.
            transform.position = target.position;
            // Places the camera distance units behind the target along the smoothed heading.
            transform.position -= currentRotation * Vector3.forward * distance;
            // The height is replaced by the separately smoothed value, so height and heading lag
            // at their own rates.
            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
            transform.LookAt(target);
        }
    }
}
