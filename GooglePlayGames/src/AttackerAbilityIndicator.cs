/*
 * Hooks the inherited fill, ready, not-ready and continue handlers to their events after the base
 * Start hides the button.
 */
using UnityEngine;

public class AttackerAbilityIndicator : AbilityIndicator
{
    protected new virtual void Start()
    {
        base.Start();
        F_EventManager.AddListener(AttackerAbilityClass.FILL_PERCENTAGE, SetIndicatorPercent);
        F_EventManager.AddListener(AttackerAbilityClass.ABILITY_READY, AbilityReady);
        F_EventManager.AddListener(AttackerAbilityClass.ABILITY_NOT_READY, AbilityNotReady);
        F_EventManager.AddListener("PlayerContinuedPlaying", ContinuePlaying);
    }
}
