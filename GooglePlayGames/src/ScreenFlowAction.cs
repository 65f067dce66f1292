/*
 * One serializable tutorial action: ordered steps, the tutorial stages it starts on and switches
 * to, a skip condition and minimum coins and crystals. DoStepOne makes the first step active and
 * waits on its advance button. Until it runs, the dialog, pointer and delay getters have no active
 * step to read.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ScreenFlowAction
{
    public const string ACTION_STARTED = "screen_flow_action_started";
    public const string DISPLAY_TUTORIAL_MESSAGE = Tutorial.DISPLAY_TUTORIAL_MESSAGE;

    public Tutorial.TutorialStage activationStage;
    public Tutorial.TutorialStage switchOnComplete;
    public SkipCondition skipCondition;
    public int minimumCoins;
    public int minimumLifeCrystals;
    public List<ScreenFlowStep> steps;

    int currentStep;
    ScreenFlowStep activeStep;
    bool waitingOnStep;

    /// <summary>
    /// The active step's dialog and pointer, and the wait before they show: the pointer's delay.
    /// </summary>
    public TutorialDialogBox.DialogBoxSetupInfo DialogBoxSetup
    {
        get { return activeStep.dialogBoxSetup; }
    }

    public TutorialPointer.PointerSetupInfo PointerSetup
    {
        get { return activeStep.pointerSetup; }
    }

    public float Delay
    {
        get { return activeStep.pointerSetup.delay; }
    }

    /// <summary>
    /// Makes the first step the active one, waiting on its advance button.
    /// </summary>
    public void DoStepOne()
    {
        // steps must hold at least one entry.
        currentStep = 0;
        activeStep = steps[currentStep];
        waitingOnStep = true;
        activeStep.SetupAdvanceButton(EndStep);
    }

    /// <summary>
    /// Hooked to the first step's advance button; it only clears the waiting flag.
    /// </summary>
    void EndStep(F_Button button)
    {
        waitingOnStep = false;
    }

    [Serializable]
    public class SkipCondition
    {
        /// <summary>
        /// The rest of the condition counts only when useSkipCondition is set; objectType says
        /// which kind of object objectId names.
        /// </summary>
        public bool useSkipCondition;
        public SkipObjectType objectType;
        public string objectId;
        public Tutorial.TutorialStage switchOnSkip;

        public enum SkipObjectType
        {
            Rider = 0,
            Glider,
            Consumable
        }
    }
}
