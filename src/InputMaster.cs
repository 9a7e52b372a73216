using Assets.Source.DataControl.SettingsData;
using Assets.Source.InputControl.Base;
using Assets.Source.InputControl.InputTypes;
using Assets.Source.InputSystem.Components;
using Assets.Source.InputControl.Components;
using UnityEngine;

/// <summary>
/// Defines the input master class.
/// </summary>
public class InputMaster : MonoBehaviour
{
    /// <summary>
    /// Defines the instance.
    /// </summary>
    public static InputMaster instance;

    /// <summary>
    /// Defines the controls panel transform.
    /// </summary>
    [Header("Controls UI Parent")]
    public Transform controlsPanel;


    /// <summary>
    /// Defines the left steer button.
    /// </summary>
    [Header("Input Buttons")]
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

    /// <summary>
    /// Defines the base input of the vehicle.
    /// </summary>
    public BaseInput input;

    /// <summary>
    /// Defines the controls of the vehicle.
    /// </summary>
    public Controls control;

    /// <summary>
    /// Defines the accelerometer containing the input buttons.
    /// </summary>
    private AccelerometerControls accelerometerControls;

    /// <summary>
    /// Defines the buttons containing the input buttons.
    /// </summary>
    private ButtonsControls buttonsControls;

    /// <summary>
    /// Called when the object is created.
    /// </summary>
    public void Awake()
    {
        // The static instance is set in Awake so input classes can reach it in Update. If there is
        // more than one InputMaster, the last to wake wins.
        initializeInputMaster();
    }

    /// <summary>
    /// Called when the first frame is active.
    /// </summary>
    public void Start()
    {
        // The buttons must be assigned before the input is created and before the first Update,
        // where the input classes read them through instance.
        initializeButtons();
        createInput();
    }

    /// <summary>
    /// Called every frame.
    /// </summary>
    public void Update()
    {
        updateInput();
    }

    /// <summary>
    /// Initializes the InputMaster class.
    /// </summary>
    private void initializeInputMaster()
    {
        instance = this;
    }

    /// <summary>
    /// Initializes the buttons.
    /// </summary>
    private void initializeButtons()
    {
        // A missing panel is only logged. The setup still continues.
        if (controlsPanel == null)
        {
            Debug.LogError("Controls panel is null");
        }

        GameObject tempGO = null;
        Vector3 tempPosition = Vector3.zero;
        Quaternion tempRotation = Quaternion.identity;

        switch (SettingsDataContainer.instance.inputType)
        {
            case SettingsDataContainer.INPUT_TYPE.TILT:
                tempGO = SettingsDataContainer.instance.accelerometerControls.gameObject;
                // Instantiates the prefab held in the settings. The copy's buttons then take the
                // place of any buttons assigned in the inspector.
                tempGO = Instantiate(tempGO, tempPosition, tempRotation) as GameObject;
                // Passing false keeps the prefab's local layout under the panel instead of keeping
                // its world position.
                tempGO.transform.SetParent(controlsPanel, false);

                // The "as" cast gives null if the container on the prefab is not an
                // AccelerometerControls, and reading its buttons on the next line would then
                // throw.
                accelerometerControls = tempGO.GetComponent(typeof(BaseControlsContainer)) as AccelerometerControls;

                gasButton = accelerometerControls.gasButton;
                brakeButton = accelerometerControls.brakeButton;
                hornButton = accelerometerControls.hornButton;

                // Tilt mode has no steer buttons, and InputAccelerometer never reads them.
                steerLeftButton = null;
                steerRightButton = null;

                break;
            case SettingsDataContainer.INPUT_TYPE.BUTTONS:
                tempGO = SettingsDataContainer.instance.buttonsControls.gameObject;
                tempGO = Instantiate(tempGO, tempPosition, tempRotation) as GameObject;
                tempGO.transform.SetParent(controlsPanel, false);

                buttonsControls = tempGO.GetComponent(typeof(BaseControlsContainer)) as ButtonsControls;

                steerLeftButton = buttonsControls.steerLeftButton;
                steerRightButton = buttonsControls.steerRightButton;
                gasButton = buttonsControls.gasButton;
                brakeButton = buttonsControls.brakeButton;
                hornButton = buttonsControls.hornButton;
                break;
        }
    }

    /// <summary>
    /// Creates the input type.
    /// </summary>
    private void createInput()
    {
        // Must match the switch in initializeButtons. Any other input type leaves input null, and
        // updateInput would then throw on every frame.
        switch (SettingsDataContainer.instance.inputType)
        {
            case SettingsDataContainer.INPUT_TYPE.TILT:
                input = new InputAccelerometer();
                break;
            case SettingsDataContainer.INPUT_TYPE.BUTTONS:
                input = new InputAllButtons();
                break;
        }
    }

    /// <summary>
    /// Updates the input.
    /// </summary>
    private void updateInput()
    {
        // Updates, then copies the result into the control struct, so control holds this frame's
        // values.
        input.updateInput();
        control = input.getInput();
    }
}
