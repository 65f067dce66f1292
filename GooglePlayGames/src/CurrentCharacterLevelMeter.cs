/*
 * Shows the current character's level number and a row of experience pips. Every level and
 * experience event goes to OnExpChanged, which shows a burst on a level gain or loss, steps the
 * shown level one at a time towards DataLibrary's level, one burst-clip length per step, and then
 * redraws the pips through RefreshXp. REFRESHLEVELMETER and "CharacterShown" redraw at once
 * without stepping. The three pip lists are read at the same indexes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Content;
using M8;

public class CurrentCharacterLevelMeter : BaseMonoBehaviour, F_EventListener {
	/// <summary>
	/// Event name that redraws the pips at once, without stepping the level number.
	/// </summary>
	public const string REFRESHLEVELMETER = "RefreshLevelMeter";

	#region Inspector boncers

	[SerializeField]
	private TextMeshPlus currentLevelText;
	[SerializeField]
	private List<GameObject> emptyExperiencePips;
	[SerializeField]
	private List<GameObject> filledExpieriencePips;
	[SerializeField]
	private List<F_Animator> filledExpieriencePipAnimators;
	[SerializeField]
	private tk2dSpriteAnimator levelUpBurst;
	[SerializeField]
	private float initialTimer;	
	[SerializeField]
	private float starTimingGain;
	[SerializeField]
	private float starTimingLoss;
	
	#endregion

	/// <summary>
	/// Set by RefreshXp and read by Update, where any xp above zero makes the pips twinkle sooner.
	/// </summary>
	private int currentXp;
	private int targetXp;
	/// <summary>
	/// Grows by the frame time each frame and is reset after every twinkle.
	/// </summary>
	private float starTimer;

	#region Unity messages
	
	private void Awake()
	{
		// Each registration made in Awake has a matching removal in OnDestroy.
		_EventManager.RegisterListener(ExpManager.CHARACTER_EXPERIENCE_GAIN, OnExpChanged);
		_EventManager.RegisterListener(ExpManager.CHARACTER_EXPERIENCE_LOSS, OnExpChanged);
		_EventManager.RegisterListener(ExpManager.CHARACTER_LEVEL_GAIN, OnExpChanged);
		_EventManager.RegisterListener(ExpManager.CHARACTER_LEVEL_LOSS, OnExpChanged);
		_EventManager.RegisterListener(ExpManager.CHARACTER_ESCAPED_MAX_LEVEL, OnExpChanged);
		
		_EventManager.RegisterListener(REFRESHLEVELMETER, OnRefreshLevelMeter);
		_EventManager.RegisterListener("CharacterShown", OnCharacterShown);
	}
	/// <summary>
	/// The filled pips twinkle together: the first time after initialTimer seconds, then quicker
	/// (by starTimingGain) while the character has xp towards the next level, slower (by
	/// starTimingLoss) while it has none.
	/// </summary>
	void Update (){
		starTimer += Time.deltaTime;
		if (starTimer < initialTimer)
			return;
		// The next twinkle comes after initialTimer − starTimingGain seconds when there is xp, or
		// after initialTimer + starTimingLoss without; with 3, 1 and 2 that is 2 s or 5 s.
		starTimer = currentXp > 0 ? starTimingGain : -starTimingLoss;
		for (int i = 0; i < filledExpieriencePipAnimators.Count; ++i)
		{
			// Only pips that are currently shown twinkle.
			if (filledExpieriencePips[i].activeSelf)
				filledExpieriencePipAnimators[i].Animate(0);
		}
	}
	protected override void OnDestroy() {
		base.OnDestroy();
		
		_EventManager.RemoveListener(ExpManager.CHARACTER_EXPERIENCE_GAIN, OnExpChanged);
		_EventManager.RemoveListener(ExpManager.CHARACTER_EXPERIENCE_LOSS, OnExpChanged);
		_EventManager.RemoveListener(ExpManager.CHARACTER_LEVEL_GAIN, OnExpChanged);
		_EventManager.RemoveListener(ExpManager.CHARACTER_LEVEL_LOSS, OnExpChanged);
		_EventManager.RemoveListener(ExpManager.CHARACTER_ESCAPED_MAX_LEVEL, OnExpChanged);
		
		_EventManager.RemoveListener(REFRESHLEVELMETER, OnRefreshLevelMeter);
		_EventManager.RemoveListener("CharacterShown", OnCharacterShown);
	}
	#endregion

	private void OnExpChanged(EventParamsInfo epi) {
		// Stops any stepping coroutine that is already running, so two never write the level text
		// at once; the new one starts from the number on screen.
		StopAllCoroutines();
		
		int currentLevel = DataLibrary._Instance.CharacterLevel;
		// The number on screen is the starting point, so the text must hold an integer; int.Parse
		// throws otherwise.
		int prevLevel = int.Parse(currentLevelText.text);
		
		tk2dSpriteAnimationClip blurClip = levelUpBurst.Library.GetClipByName("anim_levelup_burst");
		
		// The burst shows only for level changes; xp-only events still go through the coroutine,
		// which redraws the pips once the shown level matches.
		if (epi.messageID == ExpManager.CHARACTER_LEVEL_GAIN || epi.messageID == ExpManager.CHARACTER_LEVEL_LOSS) {
			levelUpBurst.gameObject.SetActive(true);
			// A new handler is added on every level event, and each one hides the burst when a
			// clip completes.
			levelUpBurst.AnimationCompleted += delegate
			{	levelUpBurst.gameObject.SetActive(false);	};
		}
		
		StartCoroutine(LevelUpBurstCoRoutine(currentLevel, prevLevel, blurClip));
	}

	private IEnumerator LevelUpBurstCoRoutine(int currentLevel, int prevLevel, tk2dSpriteAnimationClip blurClip)
	{
		while (currentLevel != prevLevel) {
			// Waits one burst-clip length per step, frames.Length / fps: 24 frames at 12 fps waits
			// 2 s.
			yield return new WaitForSeconds(blurClip.frames.Length / blurClip.fps);
			
			// Moves one level towards the target per pass: shown 3 with an actual level of 5 draws
			// 4, then 5.
			prevLevel = currentLevel > prevLevel ? prevLevel + 1 : prevLevel - 1;
			currentLevelText.text = prevLevel.ToString();
		}
		RefreshXp();
	}

	private void OnRefreshLevelMeter(EventParamsInfo epi) {
		RefreshXp();
	}

	private void RefreshXp()
	{
		int currentLevel	= DataLibrary._Instance.CharacterLevel;
			currentXp			= DataLibrary._Instance.CurrentCharacterXp;
			targetXp			= DataLibrary._Instance.CharacterExpNeededForNextLevel;
		float currentPercent= currentXp / targetXp;
		
		currentLevelText.text = currentLevel.ToString();
		
		// Every pip starts shown; the two loops below then hide empty pips from the front and
		// filled pips from the back.
		for (int i = 0; i < filledExpieriencePips.Count; ++i)
			filledExpieriencePips[i].SetActive(true);
		
		for (int i = 0; i < emptyExperiencePips.Count; ++i)
			emptyExperiencePips[i].SetActive(true);
		
		// Integer maths: with 3 of 10 xp and 5 pips, 3 × 5 / 10 = 1 hides empty pip 0, and (3 + 1)
		// × 5 / 10 = 2 hides filled pips 2 to 4.
		for (int i = 0; i < Mathf.Floor(currentXp * emptyExperiencePips.Count / targetXp); ++i)
			emptyExperiencePips[i].SetActive(false);
		for (int i = (int)Mathf.Floor((currentXp + 1) * emptyExperiencePips.Count / targetXp); i < emptyExperiencePips.Count; ++i)
			filledExpieriencePips[i].SetActive(false);
	}

	private void OnCharacterShown(EventParamsInfo epi) {
		RefreshXp();
	}
}
