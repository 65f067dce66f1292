using System;
using System.Collections.Generic;
using Zenmetor.Localization;
using UnityEngine;

/// <summary>
/// Progress bar for normal, boss and tutorial challenges, each with its own root, entry and icon.
/// </summary>
public class ChallengeProgressBar : BaseMonoBehaviour, F_EventListener
{
    public enum BarType
    {
        Normal, Boss, Tutorial, None, 
    }

	/// <summary>
	/// The {0} placeholder is filled with string.Format to build the boss icon sprite name.
	/// </summary>
	private const string BOSS_ICON_FORMAT = "graphic_icon_challenge_{0}";
	private const string PINEPOINT = "pp";
	private const string SHIFTING_SANDS = "ss";


	[SerializeField]
	private GameObject barRoot;
	[SerializeField]
	private GameObject racingRoot;
	[SerializeField]
	private GameObject bossRoot;
	[SerializeField]
	private GameObject tutorialRoot;
	[SerializeField]
	private GameObject barIndicator;

	[SerializeField]
	private List<ChallengeEntry> challengeEntries;

	[SerializeField]
	private ChallengeEntry bossChallengeEntry;

    [SerializeField]
    private ChallengeEntry tutorialChallengeEntry;

	[SerializeField]
	private LocalizableTextMeshPlus challengeDescription;

	[SerializeField]
	private LocalizableTextMeshPlus tutorialChallengeDescription;

	[SerializeField]
	private tk2dSpriteFromTexture challengeIcon;

	[SerializeField]
	private tk2dSprite bossChallengeIcon;

    [SerializeField]
    private tk2dSpriteFromTexture tutorialChallengeIcon;

	[SerializeField]
	private float bossHealthIntroFillSpeed;

    private float pixelsPerMeter;
	
    private string statId;
    private bool isActive;
	private float statDelta;

	/// <summary>
	/// Separate from ChallengeEntry.unlocked, which is kept per entry.
	/// </summary>
	private bool unlocked;

	private ChallengeEntry currentlyAnimatingEntry;

	protected override void Awake()
	{
	}

	private void AnimateBarFill(ChallengeEntry entry, float fillRate)
	{
	}

	private void Update()
	{
	}

	protected override void OnDestroy()
	{
	}

	private void OnDistanceDelta(EventParamsInfo epi)
	{
	}

	private void CalcPixelsPerMeter()
	{
	}

	private void RefreshProgress()
	{
	}

	private void RefreshBossHealth(int currentHealth, int totalHealth)
	{
	}

	private void RefreshTutorialProgress()
	{
	}

	private void HandleAnimationPause(EventParamsInfo epi)
	{
	}

	private void SetChallengeEntryProgress(ChallengeEntry entry, float ratio)
	{
	}

	private void SetChallengeIndicatorProgress(ChallengeEntry entry, float ratio)
	{
	}

	private void OnMissionProgress(EventParamsInfo epi)
	{
	}

	private void OnMissionComplete(EventParamsInfo epi)
	{
	}

	private void OnBossDamage(EventParamsInfo epi)
	{
	}

	private void OnBossStart(EventParamsInfo epi)
	{
	}

    /// <summary>
    /// Serializable so the entries can be edited in inspector lists.
    /// </summary>
    [Serializable]
	private class ChallengeEntry
	{
		public TextMeshPlus statValue;
		public tk2dSlicedSprite fill;
		public Transform fillEnd;
		public GameObject filledStar;
		public F_Animator starAnimator;
		public ParticleSystem particle;
		public F_Animator glow;
		public F_Animator starIntroAnimator;
		public GameObject innerStationaryStar;
		public bool unlocked;
		/// <summary>
		/// HideInInspector only hides the field; Unity still serializes it with the entry.
		/// </summary>
		[HideInInspector]
		public float targetRatio;
		[HideInInspector]
		public float actualRatio;
		public float segmentLength;
		public MissionData missionData;
	}
}
