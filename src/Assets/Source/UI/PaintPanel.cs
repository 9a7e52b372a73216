/*
 * Builds a row of paint slot buttons, one per paint slot in the cars resource container, tints
 * each with its slot's garage colour and keeps its lock icon matching the slot's unlock flag.
 * Start must run initializePanel first, since spawning needs the slot template and slot array it
 * stores. The lock and colour passes index the button lists by slot index. Two frame counters then
 * resync locks every 10 frames and raise the static onActive event every 30.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Source.DataControl.CarsData;
using Assets.Source.DataControl.CarsData.Components;
using Assets.Source.Utilities;
using Assets.Source.UI.Base;
using UnityEngine.UI;
using Assets.Source.UI.Components;
using Assets.Source.DataControl.VehiclesData;
using Assets.Source.DataControl.UI;

namespace Assets.Source.UI
{
    public class PaintPanel : BasePanel
    {
        #region Static event vars

        /// <summary>
        /// Raised with a null argument each time the panel is enabled; a warning is logged if
        /// nothing is subscribed.
        /// </summary>
        public static event onPanel onEnable;
        /// <summary>
        /// Raised every 30 frames with this panel's type.
        /// </summary>
        public static event onPanel onActive;

        #endregion Static event vars

        #region Instance variables

        /// <summary>
        /// Filled in slot order by addButtons, so element i belongs to slot i; both lists are read
        /// by that index.
        /// </summary>
        private List<Button> paintButtonsObjs = new List<Button>();
        private List<PaintButton> paintButtons = new List<PaintButton>();
        private PaintDataSlot[] paintSlotsObjects;

        //work with counter to avoid updating components when updation is not required
        private int counter;

        private int repeatCounter;

        #endregion Instance variables

        #region Counter limits

        private int counterMax = 10;
        private int repeatCounterMax = 30;

        #endregion Counter limits

        #region Unity methods

        public void OnEnable()
        {
            reportPanelEnable();
        }

        public void Start()
        {
            initializePanel();

            spawnSlotButtons();

            setButtonsAppearance();

            updateLockedButtons();
        }

        /// <summary>
        /// Both counters count frames down from the maxima set in initializePanel; counter reaching
        /// 0 triggers the lock sync, repeatCounter the onActive report.
        /// </summary>
        public void Update()
        {
            counter--;
            repeatCounter--;

            if (counter <= 0)
            {
                counter = counterMax;
                updateLockedButtons();
            }
            if (repeatCounter <= 0)
            {
                repeatCounter = repeatCounterMax;
                reportActive(panelType);
            }
        }

        #endregion Unity methods

        #region Instance methods

        public override void initializePanel()
        {
            panel = this.gameObject;
            slotButton = UiDataContainer.instance.paintSlotButton;
            paintSlotsObjects = CarsResourcesContainer.instance.paintDataSlots;
            counter = counterMax;
            repeatCounter = repeatCounterMax;
            
        }

        public override void spawnSlotButtons()
        {
            byte slotIndex = 0;

            for (int i = 0; i < paintSlotsObjects.Length; i++)
            {
                // The index is narrowed to a byte, so it is exact only for slots 0 to 255.
                slotIndex = (byte)i;
                GameObject g = (GameObject)Instantiate(slotButton, Vector3.zero, Quaternion.identity);

                g.name = "PaintSlotButton";
                g.transform.SetParent(panel.transform, false);
                // Buttons sit 80 units apart along x from the panel origin, e.g. the fourth slot
                // (i = 3) at x = 240.
                g.transform.localPosition = new Vector3((80 * i), 0, 0);

                g.GetComponent<PaintButton>().initializeButton(slotIndex);

                addButtons(g.GetComponent<Button>(), g.GetComponent<PaintButton>());
            }
        }

        /// <summary>
        /// Toggles each lock image only when its state differs from the slot's unlock flag; expects
        /// one spawned button per slot.
        /// </summary>
        private void updateLockedButtons()
        {
            for (int i = 0; i < paintSlotsObjects.Length; i++)
            {
                if (!paintSlotsObjects[i].paintSpecs.isUnlocked)
                {
                    if (!paintButtonsObjs[i].GetComponent<PaintButton>().lockImage.activeSelf)
                    {
                        paintButtonsObjs[i].GetComponent<PaintButton>().lockImage.SetActive(true);
                    }
                }
                else
                {
                    if (paintButtonsObjs[i].GetComponent<PaintButton>().lockImage.activeSelf)
                    {
                        paintButtonsObjs[i].GetComponent<PaintButton>().lockImage.SetActive(false);
                    }
                }
            }
        }

        private void addButtons(Button button, PaintButton paintButton)
        {
            paintButtonsObjs.Add(button);
            paintButtons.Add(paintButton);
        }

        private void setButtonsAppearance()
        {
            for (int i = 0; i < paintButtons.Count; i++)
            {
                paintButtons[i].paintImage.color = paintSlotsObjects[i].paintObject.garagePaintColor;
            }
        }

        public override void reportActive(object val)
        {
            if (onActive != null)
            {
                onActive(val);
            }
        }

        #endregion Instance methods

        #region Observer patterns

        private void reportPanelEnable()
        {
            if (onEnable != null)
            {
                onEnable(null);
            }
            else
                Debug.LogWarning("No listeners found for event 'onEnable'");
        }

        #endregion Observer patterns
    }
}
