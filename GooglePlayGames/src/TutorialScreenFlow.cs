/*
 * Runs one tutorial screen: ScreenFlowStep holds a step's dialog, pointer, advance button and
 * display objects, and each flow binds its steps to itself in Awake. The flow reacts to router
 * events. ACTION_STARTED closes any open dialog, runs the action's first step and, after the
 * action's delay, opens the dialog and a pointer; DISPLAY_TUTORIAL_MESSAGE opens the first step's
 * dialog of the indexed action. An open dialog pauses the game in scene index 5 and closes on
 * CLOSE_WAITING_DIALOG_PROMPT, the left hand-pointer event or a new action. The back shadow's
 * callback clears DIALOG_LOCK and advances the tutorial stage.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ScreenFlowStep
{
    public TutorialDialogBox.DialogBoxSetupInfo dialogBoxSetup;

    /// <summary>
    /// Set in the inspector, or found by advanceButtonByName when left empty.
    /// </summary>
    public F_Button advanceButton;
    public string advanceButtonByName;
    public bool pulseAdvanceButton;

    private F_Animator pulseAnimator;

    public TutorialPointer.PointerSetupInfo pointerSetup;

    public List<GameObject> displayObjects;
    public List<string> displayObjectsByName;

    private TutorialScreenFlow flow;

    /// <summary>
    /// The offset MoveOffset has moved the named objects by, which ResetOffsets takes back.
    /// </summary>
    private Vector3 movedOffset;

    //Functions

    public void InitStep(TutorialScreenFlow flow)
    {
        this.flow = flow;
    }

    public void SetupAdvanceButton(System.Action<F_Button> onClick)
    {
        // The name lookup runs only without a reference; a name that is not found leaves
        // everything unchanged.
        if (advanceButton == null)
        {
            if (advanceButtonByName != "" && advanceButtonByName != null)
            {
                GameObject btn = F_GameObjectUtil.FindInScene(advanceButtonByName);
                if (btn)
                {
                    // The found button is kept, so later calls skip the lookup.
                    advanceButton = btn.GetComponent<F_Button>();
                }
                else
                {
                    return;
                }
            }
        }

        if (advanceButton != null)
        {
            // The advance button must carry an F_Animator: it pulses when pulseAdvanceButton is
            // set and is stopped otherwise.
            F_Animator animator = advanceButton.GetComponent<F_Animator>();

            if (pulseAdvanceButton)
            {
                animator.Animate(0);
            }
            else
            {
                animator.Stop();
            }

            int buttonLayer = LayerMask.NameToLayer("2DUI");
            // A button whose collider sits on a layer other than 2DUI keeps its animation state
            // but gets no override or callback; a button without a collider passes.
            if (advanceButton.collider != null &&
                advanceButton.collider.gameObject.layer != buttonLayer)
            {
                return;
            }

            advanceButton.InputOverriden = true;
            // The callback replaces the button's own; ResetAdvanceButton clears the override but
            // leaves this callback in place.
            advanceButton.callback = onClick;
        }
    }

    public void ResetAdvanceButton(System.Action<F_Button> onClick)
    {
        if (advanceButton != null)
        {
            F_Animator animator = advanceButton.GetComponent<F_Animator>();

            animator.Stop();

            advanceButton.InputOverriden = false;
        }
    }

    //Instance functions

    public void MoveOffset(Vector3 displayOffset)
    {
        // Objects move only through displayObjectsByName, and only when displayObjects is null or
        // empty; with direct references nothing moves and movedOffset stays the same.
        if (displayObjects == null || displayObjects.Count == 0)
        {
            if (displayObjectsByName != null)
            {
                foreach (string objName in displayObjectsByName)
                {
                    GameObject obj = F_GameObjectUtil.FindInScene(objName);
                    obj.transform.localPosition += displayOffset;
                }
                // Moving by (0,10,0) twice gives movedOffset (0,20,0). ResetOffsets then moves by
                // (0,-20,0) through this method, which brings movedOffset back to zero.
                movedOffset += displayOffset;
            }
        }
    }

    public void ResetOffsets()
    {
        MoveOffset(movedOffset * -1f);
    }
}

public partial class TutorialScreenFlow : MonoBehaviour, F_EventListener
{
    public const string DISABLE_HAND_PTR = "DISABLE_HAND_PTR";

    public const string CREATE_POINTER_ATTACHED_TO_TRANSFORM = "CREATE_POINTER_ATTACHED_TO_TRANSFORM";

    public const string CREATE_POINTER_ATTACHED_TO_WORLD_OBJECT = "CREATE_POINTER_ATTACHED_TO_WORLD_OBJECT";

    public const string SCREEN_CREATED = "tutorial_screen_created";
    public const string SCREEN_CLOSED = "tutorial_screen_closed";
    public const string SCREEN_COMPLETED = "tutorial_screen_completed";

    public const string TUTORIAL_SET_1 = "pinepoint_tut_1";
    public const string TUTORIAL_SET_2 = "pinepoint_tut_2";

    public List<ScreenFlowAction> actions;

    /// <summary>
    /// Static and shared by all flows: TutorialDialogBox sets it for continue-button dialogs, and
    /// ScreenDeactiveHandler and Tutorial's GameStarted and GameEnded clear it.
    /// </summary>
    public static bool DIALOG_LOCK = false;

    [SerializeField]
    private Transform screenAnchor;

    public F_Animator backShadow;

    /// <summary>
    /// Both must reference objects before any dialog or pointer is shown; every pointer is a clone
    /// of _pointer.
    /// </summary>
    private TutorialDialogBox _dialogBox;
    private TutorialPointer _pointer;
    /// <summary>
    /// Non-null exactly while a dialog is open: set at the end of TutorialScreenDialogOn and
    /// cleared in TutorialScreenDialogOff.
    /// </summary>
    private TutorialDialogBox.DialogBoxSetupInfo tutorialDialog;

    //Functions

    /// <summary>
    /// Flows made from the second tutorial set's prefab start its voice-over.
    /// </summary>
    private bool TutorialV2()
    {
        return name.StartsWith(TUTORIAL_SET_2);
    }

    void Awake()
    {
        if (TutorialV2())
        {
            EventParamsInfo epi = new EventParamsInfo();
            epi.eventType = TutorialVO.START_TUTORIAL_VO;
            epi.intParam1 = 2;
            F_EventRouter.SendEvent(epi);
        }

        // Steps are bound in Awake, before Start registers the listeners that use them.
        foreach (ScreenFlowAction action in actions)
        {
            foreach (ScreenFlowStep step in action.steps)
            {
                step.InitStep(this);
            }
        }
    }

    void Start()
    {
        F_EventRouter.RegisterListener(ScreenFlowAction.ACTION_STARTED, SetAction);
        F_EventRouter.RegisterListener(ScreenFlowAction.DISPLAY_TUTORIAL_MESSAGE, DisplayTutorialMessage);
    }

    void OnDestroy()
    {
        F_EventRouter.RemoveListener(ScreenFlowAction.ACTION_STARTED, SetAction);
        F_EventRouter.RemoveListener(ScreenFlowAction.DISPLAY_TUTORIAL_MESSAGE, DisplayTutorialMessage);
    }

    public void TutorialScreenDialogOn(TutorialDialogBox.DialogBoxSetupInfo dialogBoxSetup)
    {
        //increase the order of target if flow component has been added
        int orderInLayer = gameObject.GetComponent<tk2dSprite>().CurrentSprite.relativeDepth;
        // This flow and the dialog box both need a tk2dSprite. The box goes one depth above the
        // flow, so a flow at 3 puts the box at 4.
        _dialogBox.gameObject.GetComponent<tk2dSprite>().CurrentSprite.relativeDepth = orderInLayer + 1;
        // The setup's location is overwritten with screenAnchor, and the change stays on the
        // caller's setup object.
        dialogBoxSetup.location = screenAnchor;
        _dialogBox.Setup(dialogBoxSetup);
        // ScreenDeactiveHandler is passed as the shadow animation's callback; it is what advances
        // the stage after a dialog.
        backShadow.Animate("back_open_close_fadetoblack_open", ScreenDeactiveHandler);
        // Registered for each dialog opened and removed in ScreenDeactiveHandler, not in
        // TutorialScreenDialogOff.
        F_EventRouter.RegisterListener(Tutorial.CLOSE_WAITING_DIALOG_PROMPT, CloseTutorialPromptDialog);

        PauseGame();

        tutorialDialog = dialogBoxSetup;
    }
    public void TutorialScreenDialogOff()
    {

        _dialogBox.Teardown();
        backShadow.Hide();

        UnPauseGame();

        tutorialDialog = null;

        EventParamsInfo epi = new EventParamsInfo();
        epi.eventType = SCREEN_CLOSED;
        F_EventRouter.SendEvent(epi);
    }

    public void TutorialPointerOn(TutorialPointer.PointerSetupInfo pointerSetup)
    {
        CreateOrphanedPointer(pointerSetup);
    }

    public void TutorialPointerOff()
    {
        _pointer.Teardown();
    }

    private void SetAction(EventParamsInfo epi)
    {
        // An open dialog is closed before the new action starts.
        if (tutorialDialog != null)
        {
            TutorialScreenDialogOff();
        }

        // objectParam1 must hold a ScreenFlowAction: the as-cast gives null otherwise, and
        // DoStepOne throws.
        ScreenFlowAction action = epi.objectParam1 as ScreenFlowAction;

        action.DoStepOne();

        if (action.DialogBoxSetup.show)
        {
            StartCoroutine(ShowDialog(action.Delay, action.DialogBoxSetup));
        }

        // The pointer is started even when the dialog is not shown, and its setup's show flag
        // decides whether its hand appears. Both wait the same delay.
        StartCoroutine(ShowPointer(action.Delay, action.PointerSetup));
    }

    private System.Collections.IEnumerator ShowDialog(float delay, TutorialDialogBox.DialogBoxSetupInfo dialogBoxSetup)
    {
        yield return new WaitForSeconds(delay);
        TutorialScreenDialogOn(dialogBoxSetup);
    }

    private System.Collections.IEnumerator ShowPointer(float delay, TutorialPointer.PointerSetupInfo pointerSetup)
    {
        yield return new WaitForSeconds(delay);
        TutorialPointerOn(pointerSetup);
    }

    /// <summary>
    /// Closing the waiting prompt closes the open dialog.
    /// </summary>
    private void CloseTutorialPromptDialog(EventParamsInfo epi)
    {
        TutorialScreenDialogOff();
    }

    private void DisplayTutorialMessage(EventParamsInfo epi)
    {
        EventParamsInfo new_epi = new EventParamsInfo();

        // f must be a valid action index whose action has a step; an index outside throws.
        int f = epi.intParam1;

        TutorialScreenDialogOn(this.actions[f].steps[0].dialogBoxSetup);

        new_epi.eventType = SCREEN_CREATED;
        F_EventRouter.SendEvent(new_epi);
    }

    private void ScreenDeactiveHandler(EventParamsInfo epi)
    {
        // Order: the close listener is removed first, then the track phase is cleared and
        // AdvanceStage runs with a Default stage, which the dialog lock never gates. The lock is
        // cleared last.
        F_EventRouter.RemoveListener(Tutorial.CLOSE_WAITING_DIALOG_PROMPT, CloseTutorialPromptDialog);

        Tutorial.IsInTrackPhase = false;

        Tutorial.AdvanceStage();

        DIALOG_LOCK = false;
    }

    private void PauseGame()
    {
        // Pausing and unpausing only act in scene index 5; elsewhere a dialog opens while the game
        // keeps running.
        if (Application.loadedLevel == 5)
        {
            if (TurnInput.Instance != null && TurnInput.Instance.GetComponent<F_TouchPadDecorator>())
            {
                TurnInput.Instance.GetComponent<F_TouchPadDecorator>().EnableInput = false;
            }

            EventParamsInfo epi = new EventParamsInfo();
            epi.eventType = TutorialVO.TUTORIAL_SCREEN_OBJECT_PAWSED;
            F_EventRouter.SendEvent(epi);

            PauseManager.Instance.PauseGame = true;
        }
    }

    private void UnPauseGame()
    {
        if (Application.loadedLevel == 5)
        {
            if (TurnInput.Instance != null && TurnInput.Instance.GetComponent<F_TouchPadDecorator>())
            {
                TurnInput.Instance.GetComponent<F_TouchPadDecorator>().EnableInput = true;
            }

            EventParamsInfo epi = new EventParamsInfo();
            epi.eventType = TutorialVO.TUTORIAL_SCREEN_OBJECT_UNPAWSED;

            F_EventRouter.SendEvent(epi);

            PauseManager.Instance.PauseGame = false;
        }
    }

    private void DisableHandPointer(EventParamsInfo epi)
    {
        string ptr_id = epi.stringParam1;

        // Only the PointerLeft hand event closes a dialog, and only while the open dialog's id is
        // pODTutB.
        if (ptr_id == "PointerLeft" && tutorialDialog != null && tutorialDialog.dialogID == "pODTutB")
        {
            TutorialScreenDialogOff();
        }
    }

    private void DisplayPointerAttachedToTransform(EventParamsInfo epi)
    {
        int actionIndex = epi.intParam1;
        int stepIndex = epi.intParam2;
        Transform attachLocation = epi.objectParam1 as Transform;
        // An out-of-range action or step index logs an error and shows no pointer.
        if (actionIndex < 0 || actionIndex >= actions.Count)
        {
            Debug.LogError("action index out of bounds " + actionIndex + " of count " + actions.Count);
            return;
        }
        ScreenFlowAction action = this.actions[actionIndex];
        if (stepIndex < 0 || stepIndex >= action.steps.Count)
        {
            Debug.LogError("step index out of bounds " + stepIndex + " of count " + action.steps.Count);
            return;
        }
        var setup = action.steps[stepIndex].pointerSetup;
        // PointerSetupInfo is a class, so this writes into the step's stored setup, and later uses
        // of the step keep this location and show flag.
        setup.location = attachLocation;
        setup.show = true;
        CreateOrphanedPointer(setup);
    }

    private void DisplayPointerAttachedToWorldObject(EventParamsInfo epi)
    {
        int actionIndex = epi.intParam1;
        int stepIndex = epi.intParam2;
        var worldObject = epi.objectParam1 as tk2dBaseSprite;
        if (actionIndex < 0 || actionIndex >= actions.Count)
        {
            Debug.LogError("action index out of bounds " + actionIndex + " of count " + actions.Count);
            return;
        }
        ScreenFlowAction action = this.actions[actionIndex];
        if (stepIndex < 0 || stepIndex >= action.steps.Count)
        {
            Debug.LogError("step index out of bounds " + stepIndex + " of count " + action.steps.Count);
            return;
        }
        var setup = action.steps[stepIndex].pointerSetup;
        setup.location = worldObject.transform;
        setup.show = true;
        setup.anchor = worldObject.anchor;
        // A world-object pointer always takes the sprite's anchor and camera and is parented to
        // its transform, never to the screen anchor.
        setup.screenPointer = false;
        setup.camera = worldObject.CurrentCamera;
        CreateOrphanedPointer(setup);
    }
    private void CreateOrphanedPointer(TutorialPointer.PointerSetupInfo setup)
    {
        // Each call clones the _pointer template; the clone removes itself through Teardown two
        // seconds after its Setup.
        var prefab = Object.Instantiate(_pointer.gameObject) as GameObject;
        var pointer = prefab.GetComponent<TutorialPointer>();
        pointer.Setup(setup);
    }
}
