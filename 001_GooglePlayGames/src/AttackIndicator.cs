using System.Collections.Generic;
using UnityEngine;

public class AttackIndicator : BaseMonoBehaviour, F_EventListener
{
    /// <summary>
    /// Per-attacker preparation state: whether it is active, the cooldown left, and the attacker
    /// object.
    /// </summary>
    private class PreparingAttack
    {
        public bool prepareActive;
        public float cooldownRemaining;
        public GameObject attacker;
    }

    private class ActiveMissile
    {
        public DashMissile missile;
        public SplineMover splineMover;
    }

    [SerializeField]
    private int trackedSpline;

    private Camera camera;

    [SerializeField]
    private GameObject indicator;

    [SerializeField]
    private GameObject laneClearIndicator;

    [SerializeField]
    private float xSpacing;

    [SerializeField]
    private float angleIncrement;

    private SplineMover playerSplineMover;

    private List<PreparingAttack> preparingAttackers;

    private List<ActiveMissile> activeMissiles;
    
    private const float SPRING_TENSION = 0.1f;

    private const float LAUNCH_WINDOW = 0.25f;

    [SerializeField]
    private GameObject laneSeperatorsIndicator;

	private bool prevActive;

    protected override void Awake()
    {
        // Created in Awake so the lists exist before any event handler runs.
        preparingAttackers = new List<PreparingAttack>();
        activeMissiles = new List<ActiveMissile>();
    }

    protected override void OnDestroy()
    {
    }

    private void LateUpdate()
    {
    }

    private void FindCamera()
    {
    }

    private void OnAttackPrepareStart(EventParamsInfo epi)
    {
    }

    private void OnAttackPrepareEnd(EventParamsInfo epi)
    {
    }

    private void OnMissileLaunched(EventParamsInfo epi)
    {
    }

    private void ActivateLaneClearIndicator()
    {
        laneClearIndicator.SetActive(true);
        // The hide is tied to the indicator object. Calling again while it is shown schedules a
        // second hide, so the earlier one can end the new display early.
        LeanTween.delayedCall(laneClearIndicator, 1.75f, delegate()
        {
            laneClearIndicator.SetActive(false);
        });
    }

    private void ForceRefresh(EventParamsInfo epi)
    {
        // The payload is not used.
        RefreshStatus();
    }

    private void RefreshStatus()
    {
    }
}
