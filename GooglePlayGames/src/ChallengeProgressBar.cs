/*
 * Shows the progress of the active missions on a bar. Awake reads the active missions: the first
 * mission's set picks the bar type, which decides the visible root, and entries are bound to
 * missions in order. Stat changes, distance, mission completion and the boss events set each
 * entry's targetRatio through SetChallengeEntryProgress. Update eases actualRatio toward that
 * target, and SetChallengeIndicatorProgress resizes the fill and moves the shared barIndicator.
 * The continue-screen toggle pauses all of this through enabled.
 */
using System;
using System.Collections.Generic;
using Zenmetor.Localization;
using UnityEngine;

public class ChallengeProgressBar : BaseMonoBehaviour, F_EventListener
{
    public enum BarType
    {
        Normal, Boss, Tutorial, None, 
    }

	/// <summary>
	/// Filled with PINEPOINT or SHIFTING_SANDS in OnBossStart.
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

    /// <summary>
    /// Total segment length over the first mission's statValue; segments of 100, 100 and 100 with a
    /// statValue of 600 give 0.5. While it is zero, distance events do not refresh the bar.
    /// </summary>
    private float pixelsPerMeter;
	
    private string statId;
    private bool isActive;
	/// <summary>
	/// Summed in OnDistanceDelta. RefreshProgress reads the missions' own fractions instead of this
	/// sum.
	/// </summary>
	private float statDelta;

	private bool unlocked;

	/// <summary>
	/// The entry that last moved in AnimateBarFill, cleared when it reaches its target.
	/// HandleAnimationPause freezes this entry's glow.
	/// </summary>
	private ChallengeEntry currentlyAnimatingEntry;

	/// <summary>
	/// The bar follows the challenges of the active missions: their progress, their completion,
	/// the distance run and the boss's health.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		F_EventManager.AddListener(ScoreManager.DISTANCE_TRAVELED, OnDistanceDelta);
		F_EventManager.AddListener(StatTracker.STATCHANGED_EVENT, OnMissionProgress);
		F_EventManager.AddListener(MissionManager<GeneralMissionManager>.Event.MISSION_COMPLETE, OnMissionComplete);
		F_EventManager.AddListener(BossAI.BOSS_TOOK_DAMAGE, OnBossDamage);
		F_EventManager.AddListener(BossAI.START_BOSS, OnBossStart);
		F_EventManager.AddListener(DashFollowCam.CONTINUE_SCREEN_TOGGLE, HandleAnimationPause);

		List<MissionManager<GeneralMissionManager>.MissionProgress> missions = GeneralMissionManager.Instance.GetActiveMissions();
		// False when the list is null or empty. The bar then stays hidden and nothing gets bound.
		isActive = missions != null && missions.Count > 0;
		// The type is None when the first mission has no missionSet, which keeps barRoot hidden.
		BarType barType = isActive && missions[0].missionData.missionSet != null ? missions[0].missionData.missionSet.barType : BarType.None;
		barRoot.SetActive(isActive && barType != BarType.None);
		racingRoot.SetActive(barType == BarType.Normal);
		bossRoot.SetActive(barType == BarType.Boss);
		tutorialRoot.SetActive(barType == BarType.Tutorial);
		if (!isActive)
			return;

		// Binds entry i to mission i, up to the shorter of the two lists.
		for (int i = 0; i < challengeEntries.Count && i < missions.Count; i++)
			challengeEntries[i].missionData = missions[i].missionData;
		statId = missions[0].missionData.statId;
		challengeDescription.SetText(missions[0].missionData.descriptionId);
		tutorialChallengeDescription.SetText(missions[0].missionData.descriptionId);
		CalcPixelsPerMeter();
		RefreshProgress();
	}

	/// <summary>
	/// The shown fill moves toward its target at fillRate of the bar a second.
	/// </summary>
	private void AnimateBarFill(ChallengeEntry entry, float fillRate)
	{
		if (entry == null || entry.actualRatio == entry.targetRatio)
			return;
		currentlyAnimatingEntry = entry;
		float step = fillRate * Time.deltaTime;
		// With fillRate 1 at 60 frames a second, the step is about 0.0167, so going from empty to
		// full takes one second. Min and Max stop the fill on the target without overshooting.
		entry.actualRatio = entry.actualRatio < entry.targetRatio ? Mathf.Min(entry.actualRatio + step, entry.targetRatio) : Mathf.Max(entry.actualRatio - step, entry.targetRatio);
		SetChallengeIndicatorProgress(entry, entry.actualRatio);
		// The exact comparison holds because Min and Max land exactly on targetRatio.
		if (entry.actualRatio == entry.targetRatio)
			currentlyAnimatingEntry = null;
	}

	private void Update()
	{
		if (!isActive || !enabled)
			return;
		foreach (ChallengeEntry entry in challengeEntries)
			AnimateBarFill(entry, 1f);
		AnimateBarFill(tutorialChallengeEntry, 1f);
		AnimateBarFill(bossChallengeEntry, bossHealthIntroFillSpeed);
	}

	protected override void OnDestroy()
	{
		F_EventManager.RemoveListener(this);
		base.OnDestroy();
	}

	/// <summary>
	/// The distance run since the last event; it moves a challenge on distance.
	/// </summary>
	private void OnDistanceDelta(EventParamsInfo epi)
	{
		statDelta += (float)EventParamsInfo.GetDouble(epi);
		// Without a positive pixelsPerMeter, distance only builds up statDelta.
		if (pixelsPerMeter > 0)
			RefreshProgress();
	}

	/// <summary>
	/// How far along the bar a metre of the first challenge goes.
	/// </summary>
	private void CalcPixelsPerMeter()
	{
		float length = 0;
		foreach (ChallengeEntry entry in challengeEntries)
			length += entry.segmentLength;
		MissionData first = challengeEntries.Count > 0 ? challengeEntries[0].missionData : null;
		// Zero when there are no entries, the first entry is unbound, or its statValue is not
		// positive.
		pixelsPerMeter = first != null && first.statValue > 0 ? length / first.statValue : 0;
	}

	private void RefreshProgress()
	{
		if (!isActive)
			return;
		foreach (MissionManager<GeneralMissionManager>.MissionProgress mission in GeneralMissionManager.Instance.GetActiveMissions())
		{
			foreach (ChallengeEntry entry in challengeEntries)
			{
				if (entry.missionData == mission.missionData)
				{
					// A complete mission shows as full. The text is the ratio times statValue, cut
					// to an int: 0.42 of 250 shows 105.
					float ratio = mission.complete ? 1f : mission.FractionOfQuantityObtained;
					SetChallengeEntryProgress(entry, ratio);
					entry.statValue.text = ((int)(ratio * mission.missionData.statValue)).ToString();
				}
			}
		}
		RefreshTutorialProgress();
	}

	private void RefreshBossHealth(int currentHealth, int totalHealth)
	{
		// A total of zero gives 0 instead of dividing by zero; 30 of 120 gives 0.25.
		SetChallengeEntryProgress(bossChallengeEntry, totalHealth > 0 ? (float)currentHealth / totalHealth : 0f);
	}

	private void RefreshTutorialProgress()
	{
		if (!isActive || tutorialChallengeEntry == null || tutorialChallengeEntry.missionData == null)
			return;
		foreach (MissionManager<GeneralMissionManager>.MissionProgress mission in GeneralMissionManager.Instance.GetActiveMissions())
		{
			if (mission.missionData == tutorialChallengeEntry.missionData)
				SetChallengeEntryProgress(tutorialChallengeEntry, mission.complete ? 1f : mission.FractionOfQuantityObtained);
		}
	}

	/// <summary>
	/// While the continue screen shows, the bar's animations stop.
	/// </summary>
	private void HandleAnimationPause(EventParamsInfo epi)
	{
		// Any other event type, or a Value of false, resumes the bar.
		bool paused = epi is ContinueScreenTParamInfo && ((ContinueScreenTParamInfo)epi).Value;
		enabled = !paused;
		if (currentlyAnimatingEntry != null && currentlyAnimatingEntry.glow != null)
			currentlyAnimatingEntry.glow.enabled = !paused;
	}

	/// <summary>
	/// Sets where the entry's fill is going; reaching the end unlocks its star.
	/// </summary>
	private void SetChallengeEntryProgress(ChallengeEntry entry, float ratio)
	{
		// The star unlocks only once per entry, the first time its target reaches 1. A later lower
		// target does not lock it again.
		entry.targetRatio = Mathf.Clamp01(ratio);
		if (entry.targetRatio >= 1f && !entry.unlocked)
		{
			entry.unlocked = true;
			unlocked = true;
			entry.filledStar.SetActive(true);
			entry.innerStationaryStar.SetActive(false);
			entry.starAnimator.Animate(Constants.IDLE);
			entry.particle.Play();
		}
	}

	private void SetChallengeIndicatorProgress(ChallengeEntry entry, float ratio)
	{
		float length = entry.segmentLength * ratio;
		// The fill width and the end cap both sit at segmentLength × ratio. barIndicator is
		// shared, so it follows whichever entry moved last.
		entry.fill.dimensions = new Vector2(length, entry.fill.dimensions.y);
		entry.fillEnd.localPosition = new Vector3(length, entry.fillEnd.localPosition.y, entry.fillEnd.localPosition.z);
		barIndicator.transform.localPosition = new Vector3(length, barIndicator.transform.localPosition.y, barIndicator.transform.localPosition.z);
	}

	private void OnMissionProgress(EventParamsInfo epi)
	{
		// Only changes to the first mission's stat refresh the bar.
		if (isActive && epi.GetString(EventParamsInfo.PARAM_STAT) == statId)
			RefreshProgress();
	}

	private void OnMissionComplete(EventParamsInfo epi)
	{
		string missionId = epi.value as string;
		foreach (ChallengeEntry entry in challengeEntries)
		{
			if (entry.missionData != null && entry.missionData.missionId == missionId)
				SetChallengeEntryProgress(entry, 1f);
		}
	}

	private void OnBossDamage(EventParamsInfo epi)
	{
		HealthParamInfo health = epi as HealthParamInfo;
		// Ignored unless the event is a HealthParamInfo and the boss entry is bound. The boss
		// mission's statValue serves as the total health.
		if (health != null && bossChallengeEntry.missionData != null)
			RefreshBossHealth(health.healthLeft, (int)bossChallengeEntry.missionData.statValue);
	}

	/// <summary>
	/// The boss bar comes up in the racing bar's place, its health filling in.
	/// </summary>
	private void OnBossStart(EventParamsInfo epi)
	{
		barRoot.SetActive(true);
		racingRoot.SetActive(false);
		bossRoot.SetActive(true);
		// A track name containing "sand" in any case picks SHIFTING_SANDS; any other name, or
		// none, picks PINEPOINT.
		string track = RunInfo.track != null && RunInfo.track.ToLower().Contains("sand") ? SHIFTING_SANDS : PINEPOINT;
		bossChallengeIcon.SetSprite(string.Format(BOSS_ICON_FORMAT, track));
		// Resetting the shown fill to 0 with a target of 1 makes Update fill the boss bar from
		// empty. The target of 1 also unlocks its star at once if it was still locked.
		bossChallengeEntry.actualRatio = 0;
		SetChallengeEntryProgress(bossChallengeEntry, 1f);
	}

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
		[HideInInspector]
		public float targetRatio;
		[HideInInspector]
		public float actualRatio;
		public float segmentLength;
		public MissionData missionData;
	}
}
