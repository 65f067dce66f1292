/*
 * On a claim press, waits one second and then switches the selector to the Completed state; Awake
 * attaches the press handler to the claim button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class AchievementChangeHandler : BaseMonoBehaviour
{
    [SerializeField]
    private F_Button claimButton;

    [SerializeField]
    private AchievementStateSelector selector;

    protected void Awake()
    {
        AddButtonClickListener(claimButton, HandleClaimButtonPress);
    }

    private void AddButtonClickListener(VisualStateButtonDecorator buttonDecorator, Action<F_Button> listener)
    {
        if (buttonDecorator != null)
        {
            foreach (var item in buttonDecorator.states)
            {
                AddButtonClickListener(item, listener);
            }
        }
    }

    private void AddButtonClickListener(F_Button button, Action<F_Button> listener)
    {
        if (button != null)
        {
            // Removing before adding keeps a single subscription if this runs more than once.
            button.callback -= listener;
            button.callback += listener;
        }
    }

    private void HandleClaimButtonPress(F_Button button)
    {
        StartCoroutine(Claim());
    }

    IEnumerator Claim()
    {
        // Each press starts its own coroutine, so two presses within the second change the state
        // twice.
        yield return new WaitForSeconds(1.0f);

        selector.ChangeState(AchievementStateSelector.AchievementState.Completed);

    }
}
