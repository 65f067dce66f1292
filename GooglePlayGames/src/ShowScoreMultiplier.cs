/*
 * Shows the user's score multiplier plus a fixed adjustment. It is drawn on Start and again on
 * every multiplier change event, and the listener is removed on destroy.
 */
using UnityEngine;

public class ShowScoreMultiplier : BaseMonoBehaviour, F_EventListener
{
    [SerializeField]
    TextMeshPlus textField;
    [SerializeField]
    bool showMultiplierPrefix;
    [SerializeField]
    int multiplierAdjustment;

    string multiplierText;

    protected override void Start()
    {
        base.Start();

        ListenFor(EarnEvent.SCOREMULTIPLIERCHANGED, OnScoreMultiplierChanged);
        Setup();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        RemoveListener(EarnEvent.SCOREMULTIPLIERCHANGED, OnScoreMultiplierChanged);
    }

    private void OnScoreMultiplierChanged(EventParamsInfo epi)
    {
        Setup();
    }

    private void Setup()
    {
        int multiplier = G.user.scoreMultiplier + multiplierAdjustment;
        // Example: multiplier 3 with adjustment 1 shows x4 with the prefix, 4 without.
        multiplierText = showMultiplierPrefix ? "x" + multiplier : multiplier.ToString();

        if (textField != null)
        {
            textField.text = multiplierText;
        }
    }
}
