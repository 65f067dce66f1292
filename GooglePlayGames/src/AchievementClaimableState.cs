/*
 * Claimable view of one achievement: setID keeps the mission id and sets the title term from the
 * StatTracker achievement with that id, and a claim press hands the id to
 * CollectableCrystalsManager. Start attaches the press handler, so a press before setID passes a
 * null id.
 */
using UnityEngine;

public class AchievementClaimableState : AchievementState
{
    [SerializeField]
    private LocalizableTextMeshPlus title;

    [SerializeField]
    private LocalizableTextMeshPlus description;

    [SerializeField]
    private tk2dSprite crystalIcon;

    [SerializeField]
    private TextMeshPlus amountCost;

    [SerializeField]
    private F_Button claimButton;

    [SerializeField]
    private GameObject completedView;

    [SerializeField]
    private F_Animator flipAnimation;

    string missionID; 

    protected override void Start()
    {
        Debug.Log("AchievementState.CLAIMABLE");        
        AddButtonClickListener(claimButton, HandleClaimButtonPress);
    }
    
    private void AddButtonClickListener(VisualStateButtonDecorator buttonDecorator, System.Action<F_Button> listener)
    {
        if (buttonDecorator != null)
        {
            foreach (var item in buttonDecorator.states)
            {
                AddButtonClickListener(item, listener);
            }
        }
    }

    private void AddButtonClickListener(F_Button button, System.Action<F_Button> listener)
    {
        if (button != null)
        {
            // Removing before adding keeps one subscription when the listener is attached again.
            button.callback -= listener;
            button.callback += listener;
        }
    }

    private void HandleClaimButtonPress(F_Button button)
    {
        CollectableCrystalsManager.Instance.ClaimBagOfAchievementsCrystals(missionID);
    }

    /// <summary>
    /// Stores the id of the mission that a claim press passes to the crystal manager, and shows its
    /// title.
    /// </summary>
    public void setID(string id)
    {
        missionID = id;
        // The id must match an achievement's missionId: Find returns null otherwise, and reading
        // titleId from it throws.
        title.SetTerm(StatTracker.Instance.Achievements.Find(achievement => achievement.missionId == id).titleId);
    }
}
