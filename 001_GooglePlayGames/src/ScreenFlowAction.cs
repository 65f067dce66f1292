using System;
using System.Collections.Generic;

/// <summary>
/// Inspector-serialized sequence of tutorial screen steps for one stage.
/// </summary>
[Serializable]
public class ScreenFlowAction
{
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
    /// Button callback that lets the flow move past the current step.
    /// </summary>
    void EndStep(F_Button button)
    {
        waitingOnStep = false;
    }

    [Serializable]
    public class SkipCondition
    {
        /// <summary>
        /// The other skip fields apply only when useSkipCondition is set.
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
