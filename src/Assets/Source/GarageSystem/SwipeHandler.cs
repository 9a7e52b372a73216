using UnityEngine;

namespace Assets.Source.GarageSystem
{
    /// <summary>
    /// Turns the garage with a horizontal drag of the pointer. updateSwipe reads this frame's drag,
    /// rotateObject applies it.
    /// </summary>
    public class SwipeHandler
    {
        /// <summary>
        /// Degrees turned per pixel dragged.
        /// </summary>
        private float rotationSpeed = 0.5f;
        private bool isDragging;
        private float lastPointerX;
        private float swipeDelta;

        /// <summary>
        /// The drag starts on the first frame the button is held, so that frame adds nothing.
        /// </summary>
        public void updateSwipe()
        {
            if (Input.GetMouseButton(0))
            {
                float pointerX = Input.mousePosition.x;
                swipeDelta = isDragging ? pointerX - lastPointerX : 0f;
                lastPointerX = pointerX;
                isDragging = true;
            }
            else
            {
                swipeDelta = 0f;
                isDragging = false;
            }
        }

        /// <summary>
        /// A drag to the right turns the object's front to the right.
        /// </summary>
        public void rotateObject(ref Transform target)
        {
            if (swipeDelta != 0f)
            {
                target.Rotate(new Vector3(0, -swipeDelta * rotationSpeed, 0), Space.Self);
            }
        }
    }
}
