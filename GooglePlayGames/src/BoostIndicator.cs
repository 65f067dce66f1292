/*
 * Runs the boost meter. SetBoostPercent clamps an event's double to 0..1, and Update scales each
 * fill mesh to currentFill/5 every frame. A click on a full meter sends ClassAbilityData.BOOST,
 * counts the boost in RunInfo.boostsUsed and empties the meter. A click does nothing once the
 * player has died. Continuing empties the meter and puts the recharge animation back to idle. The
 * tutorial handlers enable or disable the button script.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Zenmetor.Localization;


public class BoostIndicator : BaseMonoBehaviour, F_EventListener
{
    [SerializeField]
    private GameObject boostButton;

    [SerializeField]
    private List<MeshFilter> fillMeshFilters;

    [SerializeField]
    private List<tk2dSprite> boostIconStages;

    [SerializeField]
    private GameObject filledEffect;

    [SerializeField]
    private F_Button boostButtonScript;

    [SerializeField]
    private F_Animator gateRechargeAnimator;

    public const string ANIMATE_BOOST_GATE_RECHARGE = "animate_boost_gate_recharge";

    /// <summary>
    /// Stored as given, unlike ActiveIndicator: a ratio of 1 gives scale x 0.2.
    /// </summary>
    private float currentFill;
    private bool refilledMessageSent;
    /// <summary>
    /// Set when the player dies; OnClick does nothing while it is set.
    /// </summary>
    private bool playerDead;

	[SerializeField]
	private TextMeshPlus uses;
	
    private void Update()
    {
        foreach(MeshFilter fillMeshFilter in fillMeshFilters)
        {
            Vector3 scale = fillMeshFilter.transform.localScale;
            scale.x = currentFill/5;
            fillMeshFilter.transform.localScale = scale;
        }
    }

    /// <summary>
    /// A full meter fires the boost and empties.
    /// </summary>
    private void OnClick(F_Button button)
    {
        // A fill of 0.99 does nothing; only exactly 1, which the clamp allows, fires the boost.
        if (playerDead || currentFill < 1f)
            return;
        F_EventManager.SendEvent(ClassAbilityData.BOOST, new EventParamsInfo(1));
        RunInfo.boostsUsed++;
        filledEffect.SetActive(false);
        refilledMessageSent = false;
        SetFill(0);
    }

    protected override void Awake()
    {
        base.Awake();
        F_EventManager.AddListener(this);
        F_EventManager.AddListener(GameOverPanel.PLAYER_DIED, PlayerDied);
        F_EventManager.AddListener("PlayerContinuedPlaying", PlayerContinued);
        boostButtonScript.SetClickDelegate(OnClick);
    }

    private void AnimateGateRecharge(EventParamsInfo epi)
    {
        gateRechargeAnimator.Animate(ANIMATE_BOOST_GATE_RECHARGE);
    }

    private void TutorialLockBoost(EventParamsInfo epi)
    {
        boostButtonScript.enabled = false;
    }

    private void TutorialUnlockBoost(EventParamsInfo epi)
    {
        boostButtonScript.enabled = true;
    }

    #region event handlers

    protected override void Start()
    {
        foreach(tk2dSprite boostIcon in boostIconStages)
        {
            // IndexOf gives each sprite's list position, so only the first stage is shown at
            // start.
            if(boostIconStages.IndexOf(boostIcon) == 0)
            {
                boostIcon.gameObject.SetActive(true);
            }
            else
            {
                boostIcon.gameObject.SetActive(false);
            }
        }
    }
    
    private void SetBoostPercent(EventParamsInfo epi)
    {
        // The double is used as the fill fraction. A value of 1.3 clamps to 1, which makes the
        // button usable.
        double distance = EventParamsInfo.GetDouble(epi);

        SetBoostPercent((float)distance);
    }

    private void SetBoostPercent(float percentage)
    {
        float percent =  Mathf.Clamp01(percentage);

        SetFill(percent);
        yy.Log(percent);
    }

    private void PlayerDied(EventParamsInfo epi)
    {
        playerDead = true;
        filledEffect.SetActive(false);
	}
	
	private void PlayerContinued(EventParamsInfo epi)
	{
        SetFill(0);
        // Puts the recharge animator back in its idle state.
        gateRechargeAnimator.Animate(Constants.IDLE);
    }

    #endregion

    #region public methods

    public void SetFill(float ratio)
    {
        currentFill = ratio;
    }

    protected override void OnDestroy()
    {
        SetFill(0);
        F_EventManager.RemoveListener(this);
	}

    #endregion
}
