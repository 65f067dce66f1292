/*
 * Progress view of one achievement with a sized bar and an expandable detail panel. Expand and
 * collapse go through the event router: the expand button's callback sends expand_button_clicked,
 * and ClickedReceiver toggles on the expanded flag. Each toggle shifts the view by ySpacing, shows
 * or hides the panel and turns the arrow. The event carries no sender, so every registered
 * instance toggles on it.
 */
using UnityEngine;

public partial class AchievementProgressState : AchievementState, F_EventListener
{
    [SerializeField]
    private float ySpacingExpanded;

    [SerializeField]
    private LocalizableTextMeshPlus title;

    [SerializeField]
    private LocalizableTextMeshPlus description;

    [SerializeField]
    private LocalizableTextMeshPlus progressString;

    [SerializeField]
    private tk2dSprite crystalIcon;

    [SerializeField]
    private tk2dSprite currencyIcon;

    [SerializeField]
    private LocalizableTextMeshPlus amountCost;

    [SerializeField]
    private tk2dSlicedSprite bar;


    [SerializeField]
    private float fullBarWidth;

    [SerializeField]
    private float edgeWidth;

    private string missionID;

    private void Init()
    {

        SetBarPercent(1.0f);

    }

    [SerializeField]
    private GameObject expandedContainer;

    [SerializeField]
    private F_Button expandButton;

    [SerializeField]
    private tk2dSprite expandArrow;

    private bool expanded;    

    private void AssignClickHandler()
    {
        // The view starts collapsed; ClickedReceiver reads expanded to choose between Expand and
        // Collapse.
        expandedContainer.SetActive(false);

        expanded = false;

        F_EventRouter.RegisterListener("expand_button_clicked", ClickedReceiver);
       
    }

    private void Expand()
    {
        // Expand moves by +ySpacing and Collapse by -ySpacing, so alternating calls return the
        // view to its start.
        IncrementYPosition(this.ySpacing);
        expandedContainer.SetActive(true);

        expanded = true;

        // While expanded the button takes no input. Collapse re-enables the collider and
        // restores the callback.
        expandButton.GetRawCollider().enabled = false;
        expandButton.callback = null;

        Vector3 temp = this.expandArrow.transform.rotation.eulerAngles;
        // Only z is changed: 90 while expanded and 270 while collapsed, keeping the x and y
        // rotation.
        temp.z = 90;

        this.expandArrow.transform.rotation = Quaternion.Euler(temp);        
    }

    private void Collapse()
    {

        IncrementYPosition(-this.ySpacing);
        expandedContainer.SetActive(false);

        expanded = false;

        expandButton.GetRawCollider().enabled = true;
        expandButton.callback = ClickedExpand;

        F_EventRouter.RegisterListener("expand_button_clicked", ClickedReceiver);

        Vector3 temp = this.expandArrow.transform.rotation.eulerAngles;
        temp.z = 270;

        this.expandArrow.transform.rotation = Quaternion.Euler(temp);
    }

    private void ClickedReceiver(EventParamsInfo epi)
    {
        if (expanded)
        {
            Collapse();

        }
        else
        {

            Expand();
        }
    }

    private void ClickedExpand(F_Button button)
    {
        EventParamsInfo epi = new EventParamsInfo();
        epi.eventType = "expand_button_clicked";
        F_EventRouter.SendEvent(epi);
    }

    private void SetBarPercent(float val)
    {
        // The width is val × fullBarWidth, but never under two edge widths, with a fixed height of
        // 8. With edgeWidth 4 and fullBarWidth 200, val 0.5 gives 100, and val 0.01 gives 2, which
        // is raised to 8.
        float calcWidth = Mathf.Max(edgeWidth * 2, val * fullBarWidth);

        bar.dimensions = new Vector2(calcWidth, 8.0f);

        if (!(bar.dimensions.x > (edgeWidth * 2)))
        {
            bar.dimensions = new Vector2(edgeWidth * 2, bar.dimensions.y);

        }

    }

    public void setID(string id)
    {
        missionID = id;
        title.SetTerm(StatTracker.Instance.Achievements.Find(achievement => achievement.missionId == id).titleId);
    }
}
