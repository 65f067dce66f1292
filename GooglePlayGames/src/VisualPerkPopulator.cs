using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Builds the perk list once at Start. It refreshes the scroll area when a character is bought or
/// perk spacing changes.
/// </summary>
public class VisualPerkPopulator : BaseMonoBehaviour, F_EventListener
{
    public const string PERKSPACINGCHANGED = "PerkSpacingChanged";

    [SerializeField]
    GameObject perkRoot;
    [SerializeField]
    tk2dUIScrollableArea scrollArea;
    [SerializeField]
    float contentLength;

    List<CharacterPerkDefinition> allPerks;
    Dictionary<PerkEffect, List<CharacterPerkDefinition>> perkCategories;
    List<PerkHeaderContainer> perkHeaderContainers;

    protected override void Start()
    {
        base.Start();
        InitData();
        ListenFor(CharacterProductMediator.CHARACTERPURCHASED, OnCharacterPurchased);
        ListenFor(VisualPerkPopulator.PERKSPACINGCHANGED, OnPerkSpacingChanged);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        RemoveListener(CharacterProductMediator.CHARACTERPURCHASED, OnCharacterPurchased);
        RemoveListener(VisualPerkPopulator.PERKSPACINGCHANGED, OnPerkSpacingChanged);
    }

    /// <summary>
    /// Updates the PerkList if required
    /// </summary>
    /// 
    private void RefreshData()
    {
        RefreshLayout();
    }

    #region Setup Methods
    private void InitData()
    {
        // Gather sources
        allPerks = PerkInterface.GetAllPerksProcessed();

        // Combine by category
        perkCategories = allPerks.GroupBy(r => r.effect).ToDictionary(x => x.Key, x => x.ToList());

        // Initialize
        perkHeaderContainers = perkRoot.GetComponentsInChildren<PerkHeaderContainer>(true).ToList();

        AddPerkHeaders();
    }

    /// <summary>
    /// Gets created once
    /// </summary>
    private void AddPerkHeaders()
    {
        foreach (var perkCategory in perkCategories)
        {
            AddPerkItem(perkCategory);
        }
    }
    #endregion

    private void AddPerkItem(KeyValuePair<PerkEffect,List<CharacterPerkDefinition>> perkCategory)
    {
        // Takes the next unused header and removes it from the pool so it is never reused.
        PerkHeaderContainer container = perkHeaderContainers[0];

        perkHeaderContainers.Remove(container);

        container.InitContainer(perkCategory.Key, perkCategory.Value);

        container.Refresh();
    }

    /// <summary>
    /// Sets the scroll area up again, after a header opened or closed.
    /// </summary>
    public void ConfigureScrollableArea()
    {
        RefreshLayout();
    }

    /// <summary>
    /// An owned perk source was tapped: the perks popup opens on its rider and perk.
    /// </summary>
    public void ContainerTapped(CharacterPerkDefinition perk, PerkSourceContainer container)
    {
        F_PanelManager.Instance.OpenPopup(new PerksPopup(perk.sources[0].perk, perk.effect.ToString()));
    }

    private void RefreshLayout()
    {
        if (scrollArea != null)
        {
            // The content length comes from the inspector and is not measured from the headers.
            scrollArea.ContentLength = contentLength;
            scrollArea.scrollWheelSpeed = 1.5f;
        }
    }

    #region Event Handling
    private void OnPerkSpacingChanged(EventParamsInfo epi)
    {
        // Perk heights may have changed
        RefreshData();
    }

    private void OnCharacterPurchased(EventParamsInfo epi)
    {
        // Perk heights may have changed
        RefreshData();
    }
    #endregion
}
