/*
 * Draws three horizontal stat bars (speed, handling, braking) for the car selected in the garage,
 * and shows or hides a coin-bonus banner for that car. Awake sets up the fill images so their
 * fillAmount takes effect. Start draws the bars once, and Update redraws them every half second,
 * so changes in GarageMaster show up within that delay. Each redraw calls updateBar once per bar
 * with that bar's widgets and the GarageMaster limit and current values. updateBar sets the fill
 * length, tints it between two colors, places a marker from the limit and writes a display number.
 * The banner logic inside updateBar depends only on the selected car, not on which bar is being
 * drawn.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Source.UI.Base;
using System;

using Assets.Source.GarageSystem;
using TrafficRacerUtility;

namespace Assets.Source.UI
{
	public class SpecsBarPanel : BasePanel
	{
		/// <summary>
		/// Banner object that updateBar shows when the selected car has a nonzero coin percentage
		/// in GameConstants and hides when that percentage is zero; it is toggled on every refresh.
		/// </summary>
		public GameObject CoinMultiplierOver;
        /// <summary>
        /// Receives the formatted bonus line, whose tags are Unity rich text, so this component
        /// must have rich text enabled for the size and color to render.
        /// </summary>
        public Text CoinMultiplierText;

        #region Inspector Parameters
		/// <summary>
		/// initializeBars expects all four references in each bar group: the parent's width sets
		/// the marker's range, the fill image shows the current value, the marker shows the limit
		/// and the text shows a scaled number.
		/// </summary>
		[Header("Speed bar elements")]
		public RectTransform speedBarParent;
		public Image speedBarFillImage;
		public Image speedBarMarkerImage;
		public Text speedBarValueText;

		[Header("Handling bar elements")]
		public RectTransform handlingBarParent;
		public Image handlingBarFillImage;
		public Image handlingBarMarkerImage;
		public Text handlingBarValueText;

		[Header("Braking bar elements")]
		public RectTransform brakingBarParent;
		public Image brakingBarFillImage;
		public Image brakingBarMarkerImage;
		public Text brakingBarValueText;
		#endregion


		/// <summary>
		/// Result of UtilityMethods.getMappedValue for the current value against a 0-to-limit
		/// range; it is used only as the blend factor between beginColor and endColor and is
		/// overwritten on each updateBar call.
		/// </summary>
		private float _mappedValue;
		/// <summary>
		/// Holds the last bonus line built by updateBar; it is rebuilt before every use.
		/// </summary>
		private string message = string.Empty;

        #region Colors
		[Header ("Colors")]
		public Color beginColor = Color.green;
		public Color endColor = Color.red;
		/// <summary>
		/// Most recent blended color; it is reassigned before it is read, so the white default is
		/// never applied to a bar.
		/// </summary>
		private Color _applyColor = Color.white;
        #endregion

		/// <summary>
		/// Seconds left until the next bar refresh; starting at 0.5 puts the first Update redraw
		/// about half a second after the draw done in Start.
		/// </summary>
		private float _counter = .5f;

		public void Awake ()
		{
			// Awake runs before Start, so the fill images are already in Filled mode when Start
			// first writes their fillAmount.
			initializePanel ();
		}

		public void Start ()
		{
			// Draws immediately so the bars show values at once instead of after the first
			// half-second wait; each call passes one bar's widgets, then its limit and current
			// value from GarageMaster.
			updateBar (speedBarParent, speedBarFillImage, speedBarMarkerImage, speedBarValueText, GarageMaster.instance.speedLimitVal, GarageMaster.instance.speed);
			updateBar (handlingBarParent, handlingBarFillImage, handlingBarMarkerImage, handlingBarValueText, GarageMaster.instance.handlingLimitVal, GarageMaster.instance.handling);
			updateBar (brakingBarParent, brakingBarFillImage, brakingBarMarkerImage, brakingBarValueText, GarageMaster.instance.brakingLimitVal, GarageMaster.instance.braking);
		}

		public void Update ()
		{
			// Counts down by frame time; at 60 frames per second each frame takes about 0.0167
			// off, so a refresh comes roughly every 30 frames.
			_counter -= Time.deltaTime;
			//refresh the bars every half second
			if (_counter <= 0) {
				// Reset to a full 0.5 instead of adding 0.5, so any overshoot past zero is dropped
				// and a slow frame cannot cause back-to-back refreshes.
				_counter = .5f;
				// Same three calls as Start; each one also re-evaluates the coin banner, so the
				// banner follows the same half-second schedule.
				updateBar (speedBarParent, speedBarFillImage, speedBarMarkerImage, speedBarValueText, GarageMaster.instance.speedLimitVal, GarageMaster.instance.speed);
				updateBar (handlingBarParent, handlingBarFillImage, handlingBarMarkerImage, handlingBarValueText, GarageMaster.instance.handlingLimitVal, GarageMaster.instance.handling);
				updateBar (brakingBarParent, brakingBarFillImage, brakingBarMarkerImage, brakingBarValueText, GarageMaster.instance.brakingLimitVal, GarageMaster.instance.braking);
			}
		}

		/// <summary>
		/// BasePanel entry point; here it only configures the three fill images.
		/// </summary>
		public override void initializePanel ()
		{
			initializeBars ();
		}

		private void initializeBars ()
		{
			// The null check only logs; execution is not stopped, so a missing fill image is still
			// dereferenced on the next line.
			if (speedBarParent == null || speedBarFillImage == null || speedBarMarkerImage == null || speedBarValueText == null) {
				Debug.LogError ("Some Speed bar UI element is null");
			}

			// Unity only applies fillAmount to Filled images, and the horizontal method makes the
			// fill length grow along the bar's width, which updateBar relies on.
			speedBarFillImage.type = Image.Type.Filled;
			speedBarFillImage.fillMethod = Image.FillMethod.Horizontal;

			if (handlingBarParent == null || handlingBarFillImage == null || handlingBarMarkerImage == null || handlingBarValueText == null) {
				Debug.LogError ("Some Handling bar UI element is null");
			}

			handlingBarFillImage.type = Image.Type.Filled;
			handlingBarFillImage.fillMethod = Image.FillMethod.Horizontal;

			if (brakingBarParent == null || brakingBarFillImage == null || brakingBarMarkerImage == null || brakingBarValueText == null) {
				Debug.LogError ("Some Handling bar UI element is null");
			}

			brakingBarFillImage.type = Image.Type.Filled;
			brakingBarFillImage.fillMethod = Image.FillMethod.Horizontal;
		}

		/// <summary>
		/// Redraws one bar and refreshes the coin banner. Both values are ushort, so they are never
		/// negative and at most 65535. The fill length and the display text come from the current
		/// value alone, the marker position from the limit alone, and the tint from both values.
		/// </summary>
		public void updateBar (RectTransform parentTransform, Image barFillImage, Image markerImage, Text valueText, ushort garageValueMax, ushort garageValCurrent)
		{



			// Banner section: at most one of the index checks below can match the selected car.
			// For index 0 the banner is only shown or hidden. For indices 1 to 28, a nonzero
			// percentage shows the banner and rewrites its text, and a zero percentage hides it.
			if (GarageMaster.instance.carSelectionIndex == 0) {
				if (GameConstants.CarMultiplyerPercentage_0 == 0) {
					CoinMultiplierOver.gameObject.SetActive (false);
				} else {
					CoinMultiplierOver.gameObject.SetActive (true);
				}
			}

            if (GarageMaster.instance.carSelectionIndex == 1)
            {
                if (GameConstants.CarMultiplyerPercentage_1 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    // Example: a percentage of 15 gives EARN 15% MORE COINS! with 15% drawn at
                    // size 30 in yellow.
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_1.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }

            if (GarageMaster.instance.carSelectionIndex == 2)
            {
                if (GameConstants.CarMultiplyerPercentage_2 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_2.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }

            if (GarageMaster.instance.carSelectionIndex == 3)
            {
                if (GameConstants.CarMultiplyerPercentage_3 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_3.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }

            if (GarageMaster.instance.carSelectionIndex == 4)
            {
                if (GameConstants.CarMultiplyerPercentage_4 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_4.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }
            if (GarageMaster.instance.carSelectionIndex == 5)
            {
                if (GameConstants.CarMultiplyerPercentage_5 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_5.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }

            if (GarageMaster.instance.carSelectionIndex == 6)
            {
                if (GameConstants.CarMultiplyerPercentage_6 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_6.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }

            if (GarageMaster.instance.carSelectionIndex == 7)
            {
                if (GameConstants.CarMultiplyerPercentage_7 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_7.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }

            if (GarageMaster.instance.carSelectionIndex == 8)
            {
                if (GameConstants.CarMultiplyerPercentage_8 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_8.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }

            if (GarageMaster.instance.carSelectionIndex == 9)
            {
                if (GameConstants.CarMultiplyerPercentage_9 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_9.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }

            if (GarageMaster.instance.carSelectionIndex == 10)
            {
                if (GameConstants.CarMultiplyerPercentage_10 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_10.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }
            if (GarageMaster.instance.carSelectionIndex == 11)
            {
                if (GameConstants.CarMultiplyerPercentage_11 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_11.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }
            if (GarageMaster.instance.carSelectionIndex == 12)
            {
                if (GameConstants.CarMultiplyerPercentage_12 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_12.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }
            if (GarageMaster.instance.carSelectionIndex == 13)
            {
                if (GameConstants.CarMultiplyerPercentage_13 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_13.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }
            if (GarageMaster.instance.carSelectionIndex == 14)
            {
                if (GameConstants.CarMultiplyerPercentage_14 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_14.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }
            if (GarageMaster.instance.carSelectionIndex == 15)
            {
                if (GameConstants.CarMultiplyerPercentage_15 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_15.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }
            if (GarageMaster.instance.carSelectionIndex == 16)
            {
                if (GameConstants.CarMultiplyerPercentage_16 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_16.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }
            if (GarageMaster.instance.carSelectionIndex == 17)
            {
                if (GameConstants.CarMultiplyerPercentage_17 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_17.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }
            if (GarageMaster.instance.carSelectionIndex == 18)
            {
                if (GameConstants.CarMultiplyerPercentage_18 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_18.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }
            if (GarageMaster.instance.carSelectionIndex == 19)
            {
                if (GameConstants.CarMultiplyerPercentage_19 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_19.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }
            if (GarageMaster.instance.carSelectionIndex == 20)
            {
                if (GameConstants.CarMultiplyerPercentage_20 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_20.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }

            if (GarageMaster.instance.carSelectionIndex == 21)
            {
                if (GameConstants.CarMultiplyerPercentage_21 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_21.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }

            if (GarageMaster.instance.carSelectionIndex == 22)
            {
                if (GameConstants.CarMultiplyerPercentage_22 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_22.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }

            if (GarageMaster.instance.carSelectionIndex == 23)
            {
                if (GameConstants.CarMultiplyerPercentage_23 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_23.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }

            if (GarageMaster.instance.carSelectionIndex == 24)
            {
                if (GameConstants.CarMultiplyerPercentage_24 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_24.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }

            if (GarageMaster.instance.carSelectionIndex == 25)
            {
                if (GameConstants.CarMultiplyerPercentage_25 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_25.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }

            if (GarageMaster.instance.carSelectionIndex == 26)
            {
                if (GameConstants.CarMultiplyerPercentage_26 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_26.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }

            if (GarageMaster.instance.carSelectionIndex == 27)
            {
                if (GameConstants.CarMultiplyerPercentage_27 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_27.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }

            // Last banner case; an index above 28 matches none of these branches and leaves the
            // banner in whatever state it had.
            if (GarageMaster.instance.carSelectionIndex == 28)
            {
                if (GameConstants.CarMultiplyerPercentage_28 == 0)
                {
                    CoinMultiplierOver.gameObject.SetActive(false);
                }
                else
                {
                    CoinMultiplierOver.gameObject.SetActive(true);
                    string CoinMulti = GameConstants.CarMultiplyerPercentage_28.ToString();
                    message = string.Format("EARN <size=30><color=yellow>{0}%</color></size> MORE COINS!", CoinMulti);
                    CoinMultiplierText.text = message;
                }
            }


            // Fill length uses a fixed scale of 0.025 per point and ignores the limit: a value of
            // 20 fills half the bar and 40 fills it completely. Unity clamps fillAmount to 0..1,
            // so any value above 40 shows a full bar.
            var _fraction = (float)garageValCurrent * (0.025f);

			// The comparison is against the stored amount, which Unity keeps in 0..1, so for a
			// value above 40 the two never match and the assignment runs on every refresh.
			if (barFillImage.fillAmount != _fraction) {
				barFillImage.fillAmount = _fraction;
            }
			// Blend factor for the tint: the current value is placed on a 0-to-limit scale and
			// passed to getMappedValue with 0 to 1 as the target range.
			_mappedValue = UtilityMethods.getMappedValue ((float)garageValCurrent, 0f, (float)garageValueMax, 0.0f, 1.0f);

			// Color.Lerp clamps its factor to 0..1, so any factor outside that range gives exactly
			// beginColor or endColor.
			_applyColor = Color.Lerp (beginColor, endColor, _mappedValue);
			barFillImage.color = _applyColor;

			// With w as the parent's width, the x expression reduces to w * limit / 100 - w / 2.
			// Example: with w = 200 a limit of 0 gives -100, 50 gives 0 and 100 gives 100. The
			// marker therefore moves across a span one parent width wide, centered on local x 0,
			// as the limit goes from 0 to 100. The division uses 100f so it is done in float, and
			// y keeps the marker's current height.
			var _targetPos = new Vector3 (-1 * ((((garageValueMax / 100f) * (-1 * (parentTransform.sizeDelta.x / 2.0f) - ((parentTransform.sizeDelta.x / 2.0f))) + ((parentTransform.sizeDelta.x / 2.0f))))), markerImage.rectTransform.localPosition.y, 0);

			markerImage.rectTransform.localPosition = _targetPos;

			// The display number is three times the current value, so 20 shows as 60. The ushort
			// range keeps the product at or below 196605, which a float holds exactly, so the text
			// never has a decimal part.
			var _calcResult = garageValCurrent * 3f;

			valueText.text = _calcResult.ToString();
		}
	}
}
