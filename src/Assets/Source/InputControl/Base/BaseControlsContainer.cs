using Assets.Source.InputSystem.Components;
using Assets.Source.Utilities;
using UnityEngine;

namespace Assets.Source.InputControl.Base
{
    /// <summary>
    /// Defines a class that contains the input buttons basic.
    /// </summary>
    public class BaseControlsContainer : CustomMono
    {
        /// <summary>
        /// Defines the left steer button.
        /// </summary>
        public UIButton steerLeftButton;

        /// <summary>
        /// Defines the right steer button.
        /// </summary>
        public UIButton steerRightButton;

        /// <summary>
        /// Defines the gas button.
        /// </summary>
        public UIButton gasButton;

        /// <summary>
        /// Defines the brake button.
        /// </summary>
        public UIButton brakeButton;

        /// <summary>
        /// Defines the horn button.
        /// </summary>
        public UIButton hornButton;
    }
}
