/*
 * Shows the player's incoming threats. A sender's prepare start and end mark a preparing entry,
 * and a launch event adds missiles aimed at the PLAYER tag. LateUpdate drops missiles that are
 * gone, counts down each entry's launch window, and slides and turns the indicator by the number
 * of threats. RefreshStatus shows the indicator and lane separators while a missile exists or a
 * preparation is active. When both go away it flashes laneClearIndicator for 1.75 seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class AttackIndicator : BaseMonoBehaviour, F_EventListener
{
    private class PreparingAttack
    {
        /// <summary>
        /// prepareActive is true from prepare start until prepare end or launch. After that,
        /// cooldownRemaining keeps the entry in the position count until it runs out.
        /// </summary>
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
    
    /// <summary>
    /// Each LateUpdate moves the indicator's x by 10% of the distance left to its target.
    /// </summary>
    private const float SPRING_TENSION = 0.1f;

    private const float LAUNCH_WINDOW = 0.25f;

    [SerializeField]
    private GameObject laneSeperatorsIndicator;

	/// <summary>
	/// The state from the last refresh. It lets RefreshStatus detect the moment everything clears.
	/// </summary>
	private bool prevActive;

    protected override void Awake()
    {
        preparingAttackers = new List<PreparingAttack>();
        activeMissiles = new List<ActiveMissile>();
        F_EventManager.AddListener(this);
        F_EventManager.AddListener(DashMissile.MISSILE_LAUNCHED, OnMissileLaunched);
    }

    protected override void OnDestroy()
    {
        F_EventManager.RemoveListener(this);
        base.OnDestroy();
    }

    /// <summary>
    /// Missiles gone are dropped, preparations time out, and the indicator follows what is left.
    /// </summary>
    private void LateUpdate()
    {
        if (camera == null)
            FindCamera();
        if (playerSplineMover == null)
        {
            GameObject player = GameObject.FindGameObjectWithTag(DashConstants.PLAYER);
            if (player != null)
                playerSplineMover = player.GetComponent<SplineMover>();
        }

        // A missile counts as gone once it is destroyed or deactivated.
        activeMissiles.RemoveAll(m => m.missile == null || !m.missile.gameObject.activeSelf);
        foreach (PreparingAttack attack in preparingAttackers)
            attack.cooldownRemaining -= Time.deltaTime;
        // An entry goes at once if its sender was destroyed. Otherwise it stays until its
        // preparation ended and its window ran out.
        preparingAttackers.RemoveAll(a => a.attacker == null || (!a.prepareActive && a.cooldownRemaining <= 0));

        // Each attack coming is shown a spacing further along, turned a step further.
        int coming = activeMissiles.Count + preparingAttackers.Count;
        // With xSpacing 2, angleIncrement 15 and three threats, the target x is 4 and the angle is
        // 30; from x 0 the first frame reaches 0.4. With no threats the indicator keeps its last
        // pose.
        if (coming > 0)
        {
            Vector3 position = indicator.transform.localPosition;
            position.x = Mathf.Lerp(position.x, xSpacing * (coming - 1), SPRING_TENSION);
            indicator.transform.localPosition = position;
            indicator.transform.localEulerAngles = new Vector3(0f, 0f, angleIncrement * (coming - 1));
        }
        RefreshStatus();
    }

    private void FindCamera()
    {
        camera = Camera.main;
    }

    /// <summary>
    /// A racer behind on the tracked spline gets ready to fire at the player.
    /// </summary>
    private void OnAttackPrepareStart(EventParamsInfo epi)
    {
        // One entry per sender. A repeated start reuses that entry and restarts its window.
        PreparingAttack attack = preparingAttackers.Find(a => a.attacker == epi.sender);
        if (attack == null)
        {
            attack = new PreparingAttack();
            attack.attacker = epi.sender;
            preparingAttackers.Add(attack);
        }
        attack.prepareActive = true;
        attack.cooldownRemaining = LAUNCH_WINDOW;
        RefreshStatus();
    }

    private void OnAttackPrepareEnd(EventParamsInfo epi)
    {
        PreparingAttack attack = preparingAttackers.Find(a => a.attacker == epi.sender);
        if (attack != null)
            attack.prepareActive = false;
        RefreshStatus();
    }

    /// <summary>
    /// A missile fired at the player is shown until it is gone.
    /// </summary>
    private void OnMissileLaunched(EventParamsInfo epi)
    {
        DashMissile missile = epi.value as DashMissile;
        // Missiles aimed at anything but the player are ignored.
        if (missile == null || missile.targetTag != DashConstants.PLAYER)
            return;
        ActiveMissile active = new ActiveMissile();
        active.missile = missile;
        active.splineMover = missile.GetComponent<SplineMover>();
        activeMissiles.Add(active);
        // Ends the preparing entry of this event's sender, if there is one. That entry then stays
        // counted until its LAUNCH_WINDOW runs out.
        OnAttackPrepareEnd(epi);
    }

    private void ActivateLaneClearIndicator()
    {
        laneClearIndicator.SetActive(true);
        // LeanTween hides the lane-clear indicator 1.75 seconds later.
        LeanTween.delayedCall(laneClearIndicator, 1.75f, delegate()
        {
            laneClearIndicator.SetActive(false);
        });
    }

    private void ForceRefresh(EventParamsInfo epi)
    {
        RefreshStatus();
    }

    private void RefreshStatus()
    {
        // Entries whose preparation has ended do not keep the indicator visible, though LateUpdate
        // still counts them for its position.
        bool active = activeMissiles.Count > 0 || preparingAttackers.Exists(a => a.prepareActive);
        indicator.SetActive(active);
        laneSeperatorsIndicator.SetActive(active);
        // This only fires on the change from active to inactive, so the lane-clear flash plays
        // once per clear.
        if (prevActive && !active)
            ActivateLaneClearIndicator();
        prevActive = active;
    }
}
