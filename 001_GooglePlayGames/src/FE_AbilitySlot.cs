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
    
    private void RefreshAbilityState()
    {
    }
    
    public void EquipAbility()
    {
    }
    
    protected override void Awake()
    {
        
    }
    
    protected override void Start()
    {
    }
    
    private void OnPurchaseMade(PurchaseButton button)
    {
    }
    
    public void AddAbilityUse()
    {
    }
    
    private void OnEquip(F_Button button)
    {
    }
    
    protected override void OnDestroy()
    {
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
