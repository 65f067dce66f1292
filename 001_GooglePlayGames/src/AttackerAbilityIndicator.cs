using UnityEngine;

public class AttackerAbilityIndicator : AbilityIndicator
{
    /// <summary>
    /// Declared new, so calls through AbilityIndicator or BaseMonoBehaviour still run the base
    /// Start, which hides targetButton.
    /// </summary>
    protected new virtual void Start()
    {
    }
}
