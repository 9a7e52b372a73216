/*
 * Spins a panel and drives a radial image fill up and down while the loading indicator is shown,
 * then hides the indicator once a countdown runs out. Update shows or hides the anchor object to
 * match the flag and advances the animation only while it is on.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Source.Loading {
    public class Indicator : MonoBehaviour {
        public Image loadingIndicator;
        public GameObject anchorIndicator;
        public Transform loadingPanel;

        private float fillAmount;
        private bool isFilled;
        public float loadingScreenDuration = 3.0f;
        public float fillSpeed = 2.0f;
        public float rotationSpeed = 30.0f;

        /// <summary>
        /// Starts true, so the indicator runs from the first frame even before Start calls
        /// showLoading.
        /// </summary>
        private bool isLoadingShown = true;

        public void Start() {
            showLoading(true);
        }

        public void Update() {
            if(anchorIndicator.activeSelf != isLoadingShown) {
                anchorIndicator.SetActive(isLoadingShown);
            }

            if(isLoadingShown) {
                updateIndicator();
            }
        }

        private void updateIndicator() {
            loadingPanel.Rotate(new Vector3(0, 0, rotationSpeed * Time.deltaTime), Space.Self);
            // Both checks run in the same frame, so the frame that reaches 1 also takes the first
            // step back down. With fillSpeed 2 and a 0.02 s frame, each step is 0.04, so one sweep
            // lasts 0.5 s. The fill direction flips at each end.
            if (isFilled == false) {
                fillAmount += Time.deltaTime * fillSpeed;

                loadingIndicator.fillAmount = fillAmount;
                if (fillAmount >= 1.0f) {
                    /* Fill the Clockwise */
                    loadingIndicator.fillClockwise = true;
                    /* Fill the Completion */
                    isFilled = true;
                }
            }
            if (isFilled == true) {
                fillAmount -= Time.deltaTime * fillSpeed;

                loadingIndicator.fillAmount = fillAmount;
                if (fillAmount <= 0.0f) {
                    /* Fill the Counter-Clockwise */
                    loadingIndicator.fillClockwise = false;
                    /* Fill the Completion */
                    isFilled = false;
                }
            }
            loadingScreenDuration -= Time.deltaTime;
            if (loadingScreenDuration <= 0.0f) {
                isLoadingShown = false;
                // Resets to the literal 3 seconds rather than any Inspector value, ready for the
                // next showLoading(true).
                loadingScreenDuration = 3.0f;
            }
        }

        /// <summary>
        /// Only sets the flag; Update applies it to the anchor on the next frame.
        /// </summary>
        public void showLoading(bool isOn) {
            isLoadingShown = isOn;
        }
    }
}
