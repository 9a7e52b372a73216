using System.Collections;
using Assets.Source.DataControl.SettingsData;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Source.InputSystem.Components
{
    /// <summary>
    /// Defines a UI button that tracks its pressed, clicked and toggled states.
    /// </summary>
    public class UIButton : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler, IPointerClickHandler
    {
        /// <summary>
        /// Defines the smoothed input value of the button.
        /// </summary>
        private float inputValue;

        /// <summary>
        /// Defines whether the button is being held down or not.
        /// </summary>
        public bool buttonPressed;

        /// <summary>
        /// Defines whether the button has just been clicked or not.
        /// </summary>
        public bool buttonClicked;

        /// <summary>
        /// Defines whether the button is toggled on or not.
        /// </summary>
        public bool buttonToggled;

        /// <summary>
        /// Defines the input sensitivity of the button.
        /// </summary>
        [HideInInspector]
        public float inputSensitivity = 1.5f;

        /// <summary>
        /// Gets the smoothed input value of the button.
        /// </summary>
        public float InputValue
        {
            get
            {
                return inputValue;
            }
            private set
            {
                inputValue = value;
            }
        }

        /// <summary>
        /// Called when the first frame is active.
        /// </summary>
        public void Start()
        {
            // The settings value replaces the 1.5 default at Start, so the ramp rate comes from
            // settings from the first frame on.
            inputSensitivity = SettingsDataContainer.instance.buttonsSensitivity;
        }

        /// <summary>
        /// Called when the pointer goes down on the button.
        /// </summary>
        /// <param name="eventData">The pointer event data.</param>
        public void OnPointerDown(PointerEventData eventData)
        {
            buttonPressed = true;
        }

        /// <summary>
        /// Called when the pointer is released from the button.
        /// </summary>
        /// <param name="eventData">The pointer event data.</param>
        public void OnPointerUp(PointerEventData eventData)
        {
            buttonPressed = false;
        }

        /// <summary>
        /// Called every frame.
        /// </summary>
        public void Update()
        {
            if (buttonPressed)
            {
                // The ramp rate is per second. At a sensitivity of 1.5, going from 0 to 1 takes
                // about 0.67 s, and falling back takes the same.
                inputValue += Time.deltaTime * inputSensitivity;
            }
            else
            {
                inputValue -= Time.deltaTime * inputSensitivity;
            }
            // Keeps the value in 0..1 so holding or releasing the button never pushes it past
            // either end.
            inputValue = Mathf.Clamp(inputValue, 0f, 1f);
        }

        /// <summary>
        /// Called when the button is clicked.
        /// </summary>
        /// <param name="eventData">The pointer event data.</param>
        public void OnPointerClick(PointerEventData eventData)
        {
            // Each click flips the toggle, so an even number of clicks returns it to its starting
            // state.
            buttonClicked = true;
            buttonToggled = !buttonToggled;
            // buttonClicked stays true for about 0.02 s, so getButtonDown reads true only briefly
            // after the click.
            StartCoroutine(releaseButton());
        }

        /// <summary>
        /// Retrieves whether the button has just been clicked or not.
        /// </summary>
        /// <returns>True if the button has just been clicked.</returns>
        public bool getButtonDown()
        {
            return buttonClicked;
        }

        /// <summary>
        /// Retrieves whether the button is being held down or not.
        /// </summary>
        /// <returns>True if the button is being held down.</returns>
        public bool getButton()
        {
            return buttonPressed;
        }

        /// <summary>
        /// Retrieves whether the button is toggled on or not.
        /// </summary>
        /// <returns>True if the button is toggled on.</returns>
        public bool getButtonToggle()
        {
            return buttonToggled;
        }

        /// <summary>
        /// Called when the button is disabled.
        /// </summary>
        public void OnDisable()
        {
            // A button disabled while held gets no pointer-up, so the pressed state is cleared
            // here to stop it staying stuck. The toggle state is kept.
            buttonPressed = false;
            buttonClicked = false;
            inputValue = 0f;
        }

        /// <summary>
        /// Called when the button is enabled.
        /// </summary>
        public void OnEnable()
        {
            // Starts each enable from rest. Otherwise values left over from before the disable
            // would carry into the first frames.
            buttonPressed = false;
            buttonClicked = false;
            inputValue = 0f;
        }

        /// <summary>
        /// Releases the click state after a short delay.
        /// </summary>
        private IEnumerator releaseButton()
        {
            yield return new WaitForSeconds(0.02f);
            buttonClicked = false;
        }
    }
}
