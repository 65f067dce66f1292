/*
 * Shows the daily race streak window. A cell is filled for each day, today's reward is written for
 * each place, and once today's race is run the place it got is shown. CreatePopUpWindow sets up
 * the race through DailyChallengeManager and reads PlayerInfo's level and race position. Update
 * counts down to the next race every frame. Closing pays today's reward before the window exits.
 */
using System;
using UnityEngine;

public class DailyRaceGOPopup : PopUpGOAbstract, F_EventListener
{
	private const string NEXT_RACE_PROMPT = "ui_next_race";
	private const string DAILY_RACE_PROMPT = "ui_daily_race_prompt";
	
	private const string CHECK_MARK_SPRITE = "graphic_checkmark_large";
	private const string X_MARK_SPRITE = "graphic_x_large";
	private const string MYSTERY_BOX_SPRITE = "graphic_supermysterybox_large";
	
	[SerializeField] private LocalizableTextMeshPlus titleText;
	[SerializeField] private LocalizableTextMeshPlus titleTextDropShadow;
	[SerializeField] private F_Button closeButton;
	[SerializeField] private LocalizableTextMeshPlus prompt;
	[SerializeField] private LocalizableTextMeshPlus promptDropShadow;
	[SerializeField] private TextMeshPlus timerText;
	[SerializeField] private TextMeshPlus[] rewardText;
	[SerializeField] private tk2dSprite[] checkmarks;
	[SerializeField] private tk2dSprite firstPlaceReward;
	[SerializeField] private DailyRaceDay[] days;

	public DailyRaceGOPopup()
	{
	}
	
	/// <summary>
	/// Shows the streak: a cell a day, today's rewards for each place and, once today's race is
	/// run, the place it got.
	/// </summary>
	public override void CreatePopUpWindow(params object[] parameters)
	{
		DailyChallengeManager daily = DailyChallengeManager.Instance;
		daily.InitDailyRace();
		closeButton.OnClick = OnCloseButton;

		PlayerInfo player = PlayerInfo.Instance;
		// today is the index of today's cell; every cell before it is drawn as won.
		int today = player.dailyChallengeLevel;
		int position = player.positionInDailyRace;
		for (int i = 0; i < days.Length; i++)
		{
			// Challenges are numbered from 1, so cell i shows challenge i + 1. A missing challenge
			// passes -1, which hides that cell's reward.
			DailyChallenge challenge = daily.GetChallenge(i + 1);
			days[i].Init(i + 1, challenge != null ? challenge.reward[DailyChallengeManager.FIRST].quantity : -1);
			if (i < today)
			{
				days[i].SetAsChallengeCompleted(true);
			}
			else if (i == today)
			{
				// The last cell counts as the final day and gets the special background.
				days[i].SetAsToday(i == days.Length - 1);
				// A position means today's race has been run; a place index below MAX_PLACES shows
				// as won, any other as lost.
				if (position != DailyChallengeManager.INVALID_POSITION)
				{
					days[i].SetAsChallengeCompleted(position < DailyChallengeManager.MAX_PLACES);
				}
			}
		}

		// Today's challenge is number today + 1, the same one drawn in cell today.
		DailyChallenge todaysChallenge = daily.GetChallenge(today + 1);
		for (int place = 0; place < rewardText.Length && todaysChallenge != null; place++)
		{
			// Place 0 is first. The challenge's reward array needs at least rewardText.Length
			// entries.
			rewardText[place].text = todaysChallenge.reward[place].quantity.ToString();
		}
		for (int place = 0; place < checkmarks.Length; place++)
		{
			// Before the race is run every mark is hidden. Afterwards the mark at the player's
			// place is a tick and the others are crosses.
			checkmarks[place].gameObject.SetActive(position != DailyChallengeManager.INVALID_POSITION);
			checkmarks[place].SetSprite(place == position ? CHECK_MARK_SPRITE : X_MARK_SPRITE);
		}
		if (todaysChallenge != null && todaysChallenge.reward[DailyChallengeManager.FIRST].superMysteryBoxes > 0)
		{
			firstPlaceReward.SetSprite(MYSTERY_BOX_SPRITE);
		}
	}

	/// <summary>
	/// Closing pays the reward today's race won.
	/// </summary>
	private void OnCloseButton(F_Button button)
	{
		// The reward is paid before Exit, so it is given even though the window then closes.
		DailyChallengeManager.Instance.GiveReward();
		Exit();
	}
	
	// Use this for initialization
	protected override void Start()
	{
		base.Start();
		string promptId = PlayerInfo.Instance.positionInDailyRace != DailyChallengeManager.INVALID_POSITION ? NEXT_RACE_PROMPT : DAILY_RACE_PROMPT;
		prompt.SetText(promptId);
		promptDropShadow.SetText(promptId);
	}
	
	protected void Update()
	{
		// The time left until the next day's race.
		TimeSpan left = PlayerInfo.Instance.nextDailyChallengeStartDate - DateTime.Now;
		if (left < TimeSpan.Zero)
		{
			left = TimeSpan.Zero;
		}
		// TotalHours does not wrap at 24, so 26 h 5 m 3 s left shows "26:05:03". A start time
		// already past is held at "00:00:00".
		timerText.Text = string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
		closeButton.OnClick = null;
		F_Event.RemoveListener(this);
	}
}
