/*
 * Posts a notice when the equip ability screen starts, and switches the state manager to the race
 * screen when continue is released; the continue listener added in Start is removed again on
 * destroy.
 */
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
        AddButtonClickListener(continueButton, OnContinueClick);
        EventManager.Instance.PostEvent(FE_EQUIP_ABILITY_SCREEN_ACTIVE);
    }

    void AddButtonClickListener(F_Button button, System.Action<F_Button> listener)
    {
        button.OnRelease += listener;
    }

    /// <summary>
    /// The abilities are equipped: on to the race.
    /// </summary>
    void OnContinueClick(F_Button button)
    {
        F_StateManager.self.SwitchScreen(StateController.instance.RaceState);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Delegate removal matches by target and method, so this detaches the handler added in
        // Start and the button stops calling a destroyed panel.
        RemoveButtonClickListener(continueButton, OnContinueClick);
    }

    void RemoveButtonClickListener( F_Button button, System.Action<F_Button> listener ){ button.OnRelease -= listener; }
}
