using Assets.Source.InputControl.Base;
using Assets.Source.InputSystem.Components;

namespace Assets.Source.InputControl.Components
{
    /// <summary>
    /// Defines a class that extends the basic controls container.
    /// </summary>
    public class AccelerometerControls : BaseControlsContainer
    {
        /// <summary>
        /// Called when the object is created.
        /// </summary>
        public void Awake()
        {
            // Runs the base setup in Awake. Unity runs every Awake before any Start, so this
            // happens before InputMaster.Start reads this container's buttons.
            initializeCustomMono();
        }
    }
}
