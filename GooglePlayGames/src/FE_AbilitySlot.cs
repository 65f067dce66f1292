using System.Collections.Generic;
using App42.ServiceApi.Game;
using UnityEngine;

/// <summary>
/// One ability slot. ability holds the equipped ID, and EquipAbilities treats "" as empty.
/// </summary>
public class FE_AbilitySlot : BaseMonoBehaviour
{
    public const string EQUIPABILITYPURCHASED = "equipAbilityPurchased";
    private int cost;
    
    [SerializeField] private tk2dSprite iconSprite;
    [SerializeField] private TextMeshPlus abilityLevelNumberText;
    [SerializeField] private LocalizableTextMeshPlus abilityNameText;
    
    [SerializeField] private GameObject ownedRoot;
    [SerializeField] private GameObject purchaseableRoot;
    [SerializeField] private GameObject equippedRoot;
    [SerializeField] private PurchaseButton purchaseButton;
    [SerializeField] private F_Button equipButton;
    public string ability;
    
    /// <summary>
    /// An owned ability shows its level and can be equipped, or shows as equipped once it is in a
    /// pre-race slot; one not owned is offered at the price of its first level.
    /// </summary>
    private void RefreshAbilityState()
    {
        bool empty = string.IsNullOrEmpty(ability);
        bool owned = !empty && AbilitiesInfo.singleton.IsAbilityOwned(ability);
        bool equipped = owned && System.Array.IndexOf(AbilitiesInfo.singleton.EquippedAbilities, ability) >= 0;

        ownedRoot.SetActive(owned && !equipped);
        equippedRoot.SetActive(equipped);
        purchaseableRoot.SetActive(!empty && !owned);
        if (empty)
        {
            return;
        }

        iconSprite.SetSprite(ability);
        abilityNameText.LocalizationKey = ability;
        abilityLevelNumberText.text = (SkillUpgrades.instance.GetLevel(ability) + 1).ToString();
        if (!owned && abilityCosts.TryGetValue(ability, out cost))
        {
            purchaseButton.SetCost(new Cost(cost, 0, null));
        }
    }
    
    /// <summary>
    /// Shows the slot's ability; an owned one takes the pre-race slot it holds, or the first free
    /// one.
    /// </summary>
    public void EquipAbility()
    {
        if (AbilitiesInfo.singleton.IsAbilityOwned(ability))
        {
            string[] equipped = AbilitiesInfo.singleton.EquippedAbilities;
            int slot = System.Array.IndexOf(equipped, ability);
            if (slot < 0)
            {
                slot = System.Array.IndexOf(equipped, AbilityCollectionManager.NO_ABILITY_ID);
            }
            if (slot >= 0)
            {
                AbilitiesInfo.singleton.ChangeAbilityInSlot(ability, slot);
            }
        }
        RefreshAbilityState();
    }
    
    protected override void Awake()
    {
        base.Awake();
    }
    
    protected override void Start()
    {
        base.Start();
        equipButton.OnClick += OnEquip;
        purchaseButton.OnSuccess = OnPurchaseMade;
        RefreshAbilityState();
    }
    
    /// <summary>
    /// The price has been paid: the ability is owned, saved, and equipped.
    /// </summary>
    private void OnPurchaseMade(PurchaseButton button)
    {
        DashApplication.saveData.ownedAbilities[ability] = PersistentDataManager.TRUE;
        PersistentDataManager.Save();
        EventManager.Instance.PostEvent(EQUIPABILITYPURCHASED, EventAction.FireAndForget, ability);
        EquipAbility();
    }
    
    /// <summary>
    /// Gives the slot's ability back: its pre-race slot is freed and the slot is empty.
    /// </summary>
    public void AddAbilityUse()
    {
        int slot = System.Array.IndexOf(AbilitiesInfo.singleton.EquippedAbilities, ability);
        if (slot >= 0)
        {
            AbilitiesInfo.singleton.ChangeAbilityInSlot(AbilityCollectionManager.NO_ABILITY_ID, slot);
        }
        ability = AbilityCollectionManager.NO_ABILITY_ID;
        RefreshAbilityState();
    }
    
    private void OnEquip(F_Button button)
    {
        EquipAbility();
    }
    
    protected override void OnDestroy()
    {
        base.OnDestroy();
        equipButton.OnClick -= OnEquip;
        purchaseButton.OnSuccess -= OnPurchaseMade;
    }

    /// <summary>
    /// Built by Add when the type is first used, so a duplicate key throws then. Example: Shield
    /// costs 5000 and Moonshot 13000.
    /// </summary>
    static Dictionary<string, int> abilityCosts = new Dictionary<string, int>
    { // determines price of purchasing first level of ability
        {AbilityCollectionManager.SHIELD_ABILITY_NAME, 5000 },
        {AbilityCollectionManager.CHAINS_OF_LIGHTNING_ABILITY_NAME, 7000 },
        {AbilityCollectionManager.TORNADO_ABILITY_NAME, 9001 },
        {AbilityCollectionManager.MUSHROOM_BOUNCE_ABILITY_NAME, 8000 },
        {AbilityCollectionManager.DIZZY_SPELL_ABILITY_NAME, 11000 },
        {AbilityCollectionManager.MOONSHOT_ABILITY_NAME, 13000 },
        {AbilityCollectionManager.ONE_MORE_ABILITY_NAME, 10000 },
        {AbilityCollectionManager.OVERDRIVE_ABILITY_NAME, 9000 },
        {AbilityCollectionManager.SHOOTING_STAR_ABILITY_NAME, 13000 },
        {AbilityCollectionManager.BACKFLIP_ABILITY_NAME, 12000 },
        {AbilityCollectionManager.YOINK_ABILITY_NAME, 11000 },
        {AbilityCollectionManager.SWAP_ABILITY_NAME, 7000 },
    };
}
