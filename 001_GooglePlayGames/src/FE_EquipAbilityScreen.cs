using UnityEngine;

/// <summary>
/// Panel with continue and back buttons.
/// </summary>
public class FE_EquipAbilityScreen : F_Panel, F_EventListener
{
    public const string FE_EQUIP_ABILITY_SCREEN_ACTIVE = "FE_EQUIP_ABILITY_SCREEN_ACTIVE";
    [SerializeField] public F_Button continueButton;
    [SerializeField] public F_Button backButton;

    protected void Start()
    {
    }

    void AddButtonClickListener(F_Button button, System.Action<F_Button> listener)
    {
    }

    void OnContinueClick(F_Button button)
    {
    }

    protected override void OnDestroy()
    {
    }

    void RemoveButtonClickListener( F_Button button, System.Action<F_Button> listener ){}
}
