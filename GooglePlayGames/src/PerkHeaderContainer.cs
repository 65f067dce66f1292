/*
 * A collapsible header for one perk effect in the perk list. InitContainer must run first: it puts
 * the first source container under the collapsed view and the second under the hidden expanded
 * view. It then fills one source container per perk and hooks both buttons. Either button toggles
 * between Expand and Collapse. Both move the header, flip the arrow, dispatch a ClickEvent for the
 * perk type and have the perk list reset its scroll area.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class PerkHeaderContainer : MonoBehaviour
{
    [SerializeField]
    TextMeshPlus perkTitle;
    [SerializeField]
    GameObject collapsedContainer;
    [SerializeField]
    GameObject expandedContainer;
    [SerializeField]
    F_Button expandButton;
    [SerializeField]
    F_Button collapseButton;
    [SerializeField]
    tk2dSprite expandArrow;
    [SerializeField]
    List<PerkSourceContainer> perkSourceContainers;

    bool expanded;
    [SerializeField]
    float collapsedYSpacing;
    [SerializeField]
    float expandedYSpacing;
    // Data
    PerkEffect perkType;

    List<CharacterPerkDefinition> sourcePerks;

    /// <summary>
    /// The expanded view shows only while the header is expanded, and only the source containers
    /// that have a perk show.
    /// </summary>
    public void Refresh()
    {
        expandedContainer.SetActive(expanded);
        expandArrow.FlipY = expanded;
        // Example: three containers and one perk hide the containers at indices 1 and 2.
        for (int i = sourcePerks.Count; i < perkSourceContainers.Count; i++)
        {
            perkSourceContainers[i].gameObject.SetActive(false);
        }
    }

    public void InitContainer(PerkEffect perkType, List<CharacterPerkDefinition> sourcePerks)
    {
        if (perkSourceContainers.Count > 0)
        {
            if (collapsedContainer.gameObject != null)
            {
                perkSourceContainers[0].transform.parent = collapsedContainer.transform;
                collapsedContainer.gameObject.SetActive(true);
            }
            if (perkSourceContainers.Count > 1 && expandedContainer.gameObject != null)
            {
                perkSourceContainers[1].transform.parent = expandedContainer.transform;
                expandedContainer.gameObject.SetActive(false);
            }
        }
        
            
        expanded = false;

        this.perkType = perkType;
		this.sourcePerks = sourcePerks;
        perkTitle.text = Localize.text("perk_"+perkType.ToString().ToLower());

        // Needs at least as many source containers as perks; container i shows perk i.
        for (int i = 0; i < sourcePerks.Count; i++)
        {
            perkSourceContainers[i].InitContainer(sourcePerks[i]);
            
        }
        AssignClickHandler();
    }

    void AssignClickHandler()
    {
        this.expandButton.AddInputDelegate(ClickedExpand);
        this.collapseButton.AddInputDelegate(ClickedExpand);
    }

    void Expand()
    {
        expanded = true;

        // Expand raises the header by expandedYSpacing and Collapse lowers it by the same amount.
        // The expanded flag makes the two alternate, so the moves cancel out.
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + expandedYSpacing, this.transform.position.z);
        
        expandArrow.FlipY = true;

        // The perk type travels in the event's panel-name slot; the last argument tells listeners
        // whether the header opened.
        ClickEvent click = new ClickEvent(perkType, F_PanelManager.Instance.ActivePanel, null, true);
        click.DispatchEvent();
        UIManager.instance.PerkList.ConfigureScrollableArea();
    }

    void Collapse()
    {
        expanded = false;

        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y - expandedYSpacing, this.transform.position.z);
        
        expandArrow.FlipY = false;

        ClickEvent click = new ClickEvent(perkType, F_PanelManager.Instance.ActivePanel, null, false);
        click.DispatchEvent();
        UIManager.instance.PerkList.ConfigureScrollableArea();
    }

    void ClickedReceiver(EventParamsInfo epi)
    {
        // Expands only for a ClickEvent whose panel name is this header's perk effect, and only
        // while collapsed; any other click is ignored.
        ClickEvent click = epi as ClickEvent;
        object tappedEffect = click.panelName;
        if (!(tappedEffect is PerkEffect)
            || (perkType != (PerkEffect)tappedEffect)
            || expanded)
        {
            return;
        }

        Expand();
    }

    void ClickedExpand(F_Button button)
    {
        if (!expanded)
            Expand();
        else
            Collapse();
    }
}
