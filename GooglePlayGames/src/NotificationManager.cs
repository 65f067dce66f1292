/*
 * Queues notifications raised by story, mission, achievement and race events and shows them one at
 * a time, each in the popup for its kind. Event handlers and the public insert methods add
 * NotificationModel entries to a list. An entry whose id matches one already waiting or on show is
 * merged into it rather than added. Update takes the head of the list once nothing is on show,
 * fills the matching NotificationView and plays that popup's first animation. When the animation
 * ends the popup hides, a completed entry announces its id through
 * NOTIFICATION_COMPLETED_DISPLAYED, and the next entry can come up on a later frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Popups are wired per kind in the inspector: notification, challenge, achievement, race, race
/// lost, daily race, mystery box race and life crystal race.
/// </summary>
public class NotificationManager : MonoBehaviour, F_EventListener
{     private class NotificationModel
	{
		/// <summary>
		/// Key for merging: a second insert with the same id updates this model instead of queueing
		/// another one.
		/// </summary>
		public string id;
		
		public string title;
		
		public string body;
		
		/// <summary>
		/// Sprite name for the view's icon; null or empty leaves the icon's current sprite, and
		/// views without an icon ignore it.
		/// </summary>
		public string icon;
		
		/// <summary>
		/// Indexes notificationViews to choose the popup; it is set only by the constructors, so a
		/// later merge under the same id keeps the first kind.
		/// </summary>
		public NotificationType type;
		
		/// <summary>
		/// Merges OR this flag, so once true it stays true; when the popup closes, a true value
		/// dispatches NOTIFICATION_COMPLETED_DISPLAYED with the id.
		/// </summary>
		public bool isCompleted;

		/// <summary>
		/// Null where the notification keeps its popup's own colours.
		/// </summary>
		public Color? titleColor;

		/// <summary>
		/// Applied only by views that have a description.
		/// </summary>
		public Color? bodyColor;

		/// <summary>
		/// Leaves both colours null, so the view's text keeps the colours it already has.
		/// </summary>
		public NotificationModel(string id, string title, string body, string icon, NotificationType type, bool isCompleted)
		{
			this.id = id;
			this.title = title;
			this.body = body;
			this.icon = icon;
			this.type = type;
			this.isCompleted = isCompleted;
		}

		/// <summary>
		/// Overload that also carries title and body colours. The other constructor takes neither.
		/// </summary>
		public NotificationModel(string id, string title, Color titleColor, string body, Color bodyColor, string icon, NotificationType type, bool isCompleted)
		{
			this.id = id;
			this.title = title;
			this.titleColor = titleColor;
			this.body = body;
			this.bodyColor = bodyColor;
			this.icon = icon;
			this.type = type;
			this.isCompleted = isCompleted;
		}
	}

	/// <summary>
	/// The parts of one kind's popup; description and icon stay null for the race-lost view, and
	/// UpdateNotificationView checks both before use.
	/// </summary>
	private class NotificationView
	{
		public GameObject popup;
		
		public TextMeshPlus title;
		
		public TextMeshPlus description;
		
		public tk2dSprite icon;
		
		/// <summary>
		/// Its first animation, if there is one, both shows the popup and decides when it is
		/// dismissed.
		/// </summary>
		public F_Animator animator;
	}

	public const string ICON_TROPHY = "icon_trophy";
	
	public const string ICON_STAR = "icon_challenge_star";
	
	private const string GRAPHIC_RACE_WON = "graphic_youwin";
	
	private const string GRAPHIC_RACE_LOSS = "graphic_youlost";
	
	private const string GRAPHIC_GOLD_WREATH = "graphic_goldwreath";
	
	private const string GRAPHIC_SILVER_WREATH = "graphic_silverwreath";
	
	private const string GRAPHIC_BRONZE_WREATH = "graphic_bronzewreath";
	
	/// <summary>
	/// Computed once when the type is initialised, from the declared NotificationType members.
	/// Adding a member changes this count without any edit here.
	/// </summary>
	private static readonly int NOTIFICATION_TYPE_COUNT = Enum.GetValues(typeof(NotificationType)).Length;
	
	/// <summary>
	/// Public so other classes can refer to the same string without copying the literal.
	/// </summary>
	public const string NOTIFICATION_COMPLETED_DISPLAYED = "notification_displayed";
	
	/// <summary>
	/// Each kind's popup parts are grouped into one NotificationView in Awake.
	/// </summary>
	[SerializeField]
	private GameObject notificationPopup;
	
	[SerializeField]
	private F_Animator notificationAnimator;
	
	[SerializeField]
	private tk2dSprite notificationIcon;
	
	[SerializeField]
	private TextMeshPlus notificationTitle;
	
	[SerializeField]
	private TextMeshPlus notificationDescription;
	
	[SerializeField]
	private GameObject challengePopup;
	
	[SerializeField]
	private F_Animator challengeAnimator;
	
	[SerializeField]
	private tk2dSprite challengeIcon;
	
	[SerializeField]
	private TextMeshPlus challengeTitle;
	
	[SerializeField]
	private TextMeshPlus challengeDescription;
	
	[SerializeField]
	private GameObject achievementPopup;
	
	[SerializeField]
	private F_Animator achievementAnimator;
	
	[SerializeField]
	private tk2dSprite achievementIcon;
	
	[SerializeField]
	private TextMeshPlus achievementTitle;
	
	[SerializeField]
	private TextMeshPlus achievementDescription;
	
	[SerializeField]
	private GameObject racePopup;
	
	[SerializeField]
	private F_Animator raceAnimator;
	
	[SerializeField]
	private tk2dSprite raceIcon;
	
	[SerializeField]
	private TextMeshPlus raceTitle;
	
	[SerializeField]
	private TextMeshPlus raceDescription;
	
	/// <summary>
	/// The race-lost popup has only a title and no icon or description, unlike the other race
	/// popups.
	/// </summary>
	[SerializeField]
	private GameObject raceLostPopup;
	
	[SerializeField]
	private F_Animator raceLostAnimator;
	
	[SerializeField]
	private TextMeshPlus raceLostTitle;
	
	[SerializeField]
	private GameObject dailyRacePopup;
	
	[SerializeField]
	private F_Animator dailyRaceAnimator;
	
	[SerializeField]
	private tk2dSprite dailyRaceIcon;
	
	[SerializeField]
	private TextMeshPlus dailyRaceTitle;
	
	[SerializeField]
	private TextMeshPlus dailyRaceDescription;
	
	[SerializeField]
	private GameObject mysteryboxRacePopup;
	
	[SerializeField]
	private F_Animator mysteryboxRaceAnimator;
	
	[SerializeField]
	private tk2dSprite mysteryboxRaceIcon;
	
	[SerializeField]
	private TextMeshPlus mysteryboxRaceTitle;
	
	[SerializeField]
	private TextMeshPlus mysteryboxRaceDescription;
	
	[SerializeField]
	private GameObject lifeCrystalRacePopup;
	
	[SerializeField]
	private F_Animator lifeCrystalRaceAnimator;
	
	[SerializeField]
	private tk2dSprite lifeCrystalRaceIcon;
	
	[SerializeField]
	private TextMeshPlus lifeCrystalRaceTitle;
	
	[SerializeField]
	private TextMeshPlus lifeCrystalRaceDescription;
	
	/// <summary>
	/// Typed as Texture2D despite the Sprite names.
	/// </summary>
	[SerializeField]
	private Texture2D goldSprite;
	
	[SerializeField]
	private Texture2D silverSprite;
	
	[SerializeField]
	private Texture2D bronzeSprite;
	
	/// <summary>
	/// Kept in a List, so the insertion order of notifications is preserved.
	/// </summary>
	private List<NotificationManager.NotificationModel> notifications;

	/// <summary>
	/// One view per NotificationType, indexed by the enum value cast to int.
	/// </summary>
	private NotificationManager.NotificationView[] notificationViews;
	
	/// <summary>
	/// Set when a merge changes the model on show; Update redraws it on the next frame and clears
	/// the flag.
	/// </summary>
	private bool isCurrentNotificationUpdateNeeded;
	
	/// <summary>
	/// Non-null while a popup is on show; Update takes nothing from the queue until the animation
	/// callback clears it.
	/// </summary>
	private NotificationManager.NotificationModel currentNotificationModel;
	
	private NotificationManager.NotificationView currentNotificationView;

	private void Awake()
	{
		notifications = new List<NotificationManager.NotificationModel>();

		// Sized from the enum's member count so every cast value has a slot; a kind with no
		// assignment below would leave its slot null.
		notificationViews = new NotificationManager.NotificationView[NOTIFICATION_TYPE_COUNT];
		notificationViews[(int)NotificationType.Notification] = new NotificationView { popup = notificationPopup, title = notificationTitle, description = notificationDescription, icon = notificationIcon, animator = notificationAnimator };
		notificationViews[(int)NotificationType.Challenge] = new NotificationView { popup = challengePopup, title = challengeTitle, description = challengeDescription, icon = challengeIcon, animator = challengeAnimator };
		notificationViews[(int)NotificationType.Achievement] = new NotificationView { popup = achievementPopup, title = achievementTitle, description = achievementDescription, icon = achievementIcon, animator = achievementAnimator };
		notificationViews[(int)NotificationType.Race] = new NotificationView { popup = racePopup, title = raceTitle, description = raceDescription, icon = raceIcon, animator = raceAnimator };
		// Race-lost takes no description or icon, leaving both null in its view.
		notificationViews[(int)NotificationType.RaceLost] = new NotificationView { popup = raceLostPopup, title = raceLostTitle, animator = raceLostAnimator };
		notificationViews[(int)NotificationType.DailyRace] = new NotificationView { popup = dailyRacePopup, title = dailyRaceTitle, description = dailyRaceDescription, icon = dailyRaceIcon, animator = dailyRaceAnimator };
		notificationViews[(int)NotificationType.MysteryBoxRace] = new NotificationView { popup = mysteryboxRacePopup, title = mysteryboxRaceTitle, description = mysteryboxRaceDescription, icon = mysteryboxRaceIcon, animator = mysteryboxRaceAnimator };
		notificationViews[(int)NotificationType.LifeCrystalRace] = new NotificationView { popup = lifeCrystalRacePopup, title = lifeCrystalRaceTitle, description = lifeCrystalRaceDescription, icon = lifeCrystalRaceIcon, animator = lifeCrystalRaceAnimator };

		// Every popup waits hidden until a notification of its kind comes up.
		foreach (NotificationManager.NotificationView view in notificationViews)
		{
			view.popup.SetActive(false);
		}

		// Each handler turns its event into a queued notification; OnDestroy removes all of these
		// registrations in one call.
		F_Event.RegisterEventListener(StoryMissionManager.STORY_REWARD_CLAIMABLE, this, OnStoryMissionClaimable);
		F_Event.RegisterEventListener(StoryMissionManager.STORY_COMPLETE, this, OnStoryComplete);
		F_Event.RegisterEventListener(StoryMissionManager.STORY_ADVANCED, this, OnStoryMissionAdvanced);
		F_Event.RegisterEventListener(GeneralMissionManager.GENERAL_MISSION_COMPLETED, this, OnGeneralMissionComplete);
		F_Event.RegisterEventListener(GeneralMissionManager.GENERAL_MISSION_NEW_CHALLENGE, this, OnGeneralMissionNewChallenge);
		F_Event.RegisterEventListener(GeneralMissionManager.GENERAL_MISSION_SET_COMPLETE, this, OnGeneralMissionSetComplete);
		F_Event.RegisterEventListener(GeneralMissionManager.GENERAL_MISSION_PROGRESS, this, OnGeneralMissionProgress);
		F_Event.RegisterEventListener(AchievementManager.ACHIEVEMENT_CLAIMABLE, this, OnAchievementComplete);
		F_Event.RegisterEventListener(GoalTape.PLAYER_WON_RACE, this, PlayerWonRaceEventHandler);
		F_Event.RegisterEventListener(GameManager.PLAYER_LOSE_RACE, this, PlayerCompletedRaceEventHandler);
	}

	private void OnDestroy()
	{
		F_Event.RemoveListener(this);
	}

	private void Update()
	{
		if (currentNotificationModel != null)
		{
			// The notification on show was changed after it came up.
			if (isCurrentNotificationUpdateNeeded)
			{
				UpdateNotificationView(currentNotificationModel, currentNotificationView);
				isCurrentNotificationUpdateNeeded = false;
			}
			// Only one popup shows at a time, so the queue waits until the current one is
			// dismissed.
			return;
		}

		if (notifications.Count == 0)
		{
			return;
		}

		// Index 0 is taken first: InsertNotification appends at the end and ShowNotification
		// inserts at the front.
		currentNotificationModel = notifications[0];
		notifications.RemoveAt(0);
		currentNotificationView = notificationViews[(int)currentNotificationModel.type];
		// The model is drawn in full just below, so a flag left over from an earlier notification
		// is dropped.
		isCurrentNotificationUpdateNeeded = false;
		UpdateNotificationView(currentNotificationModel, currentNotificationView);

		currentNotificationView.popup.SetActive(true);

		// The popup's first animation shows it; once it ends, the popup goes away and the next one may come up.
		NotificationManager.NotificationModel shown = currentNotificationModel;
		NotificationManager.NotificationView view = currentNotificationView;
		// The locals are captured so the callback hides and reports the notification it was
		// started for.
		System.Action<EventParamsInfo> done = delegate(EventParamsInfo epi)
		{
			view.popup.SetActive(false);
			if (shown.isCompleted)
			{
				// Only completed notifications are reported; those for progress or a new challenge
				// send nothing.
				F_Event.DispatchEvent(NOTIFICATION_COMPLETED_DISPLAYED, shown.id);
			}
			// Clearing these lets the next Update take the following notification.
			currentNotificationModel = null;
			currentNotificationView = null;
		};
		if (view.animator.animations.Count > 0)
		{
			view.animator.Animate(view.animator.animations[0].animationName, done);
		}
		else
		{
			// With no animation, the popup is hidden again in the same frame it was shown, and the
			// queue moves on.
			done(null);
		}
	}

	/// <summary>
	/// Text is always replaced, but colours and icon change only when the model supplies them. A
	/// model without colours therefore keeps whatever colour the view's text already had, which may
	/// come from an earlier notification of the same kind.
	/// </summary>
	private void UpdateNotificationView(NotificationManager.NotificationModel model, NotificationManager.NotificationView view)
	{
		view.title.text = model.title;
		if (model.titleColor.HasValue)
		{
			view.title.color = model.titleColor.Value;
		}
		if (view.description != null)
		{
			view.description.text = model.body;
			if (model.bodyColor.HasValue)
			{
				view.description.color = model.bodyColor.Value;
			}
		}
		if (view.icon != null && !string.IsNullOrEmpty(model.icon))
		{
			view.icon.SetSprite(model.icon);
		}
	}

	/// <summary>
	/// Overloads mirror the two NotificationModel constructors, one with text colours and one
	/// without.
	/// </summary>
	public void InsertNotification(string id, string title, string body, string icon, NotificationType type, bool isCompleted)
	{
		// A notification already waiting or on show under this id is brought up to date instead of queued again.
		NotificationManager.NotificationModel existing = FindNotification(id);
		// The existing kind is kept, and a merge of a progress entry into a completed one never
		// clears the completed state.
		if (existing != null)
		{
			existing.isCompleted = existing.isCompleted || isCompleted;
			UpdateNotificationModel(existing, title, body, icon);
			return;
		}
		// Appended, so it shows after every notification already waiting.
		notifications.Add(new NotificationManager.NotificationModel(id, title, body, icon, type, isCompleted));
	}

	public void InsertNotification(string id, string title, Color titleColor, string body, Color bodyColor, string icon, NotificationType type, bool isCompleted)
	{
		NotificationManager.NotificationModel existing = FindNotification(id);
		if (existing != null)
		{
			existing.isCompleted = existing.isCompleted || isCompleted;
			// The colours given here replace any the existing entry had, including an entry first
			// created without colours.
			UpdateNotificationModel(existing, title, titleColor, body, bodyColor, icon);
			return;
		}
		notifications.Add(new NotificationManager.NotificationModel(id, title, titleColor, body, bodyColor, icon, type, isCompleted));
	}

	public void ShowNotification(string id, string title, string body, string icon, NotificationType type, bool isCompleted)
	{
		// Comes up next, ahead of the notifications already waiting.
		NotificationManager.NotificationModel existing = FindNotification(id);
		if (existing != null)
		{
			existing.isCompleted = existing.isCompleted || isCompleted;
			UpdateNotificationModel(existing, title, body, icon);
			// The entry on show is updated in place; it is neither interrupted nor queued again.
			if (existing != currentNotificationModel)
			{
				// Moved to the front, for example a queue of a, b, c becomes c, a, b when c is
				// shown.
				notifications.Remove(existing);
				notifications.Insert(0, existing);
			}
			return;
		}
		notifications.Insert(0, new NotificationManager.NotificationModel(id, title, body, icon, type, isCompleted));
	}

	private void UpdateNotificationModel(NotificationManager.NotificationModel notification, string title, string body, string icon)
	{
		notification.title = title;
		notification.body = body;
		notification.icon = icon;
		// Only the model on show needs a redraw; waiting models are drawn when they are taken from
		// the queue.
		if (notification == currentNotificationModel)
		{
			isCurrentNotificationUpdateNeeded = true;
		}
	}

	private void UpdateNotificationModel(NotificationManager.NotificationModel notification, string title, Color titleColor, string body, Color bodyColor, string icon)
	{
		notification.titleColor = titleColor;
		notification.bodyColor = bodyColor;
		UpdateNotificationModel(notification, title, body, icon);
	}

	/// <summary>
	/// Each handler below picks a popup kind, a localization term for the title, an icon and
	/// whether the notification counts as completed.
	/// </summary>
	private void OnStoryMissionClaimable(EventParamsInfo epi)
	{
		InsertMissionNotification(epi, NotificationType.Challenge, "notification_story_claimable", ICON_STAR, true);
	}

	private void OnStoryComplete(EventParamsInfo epi)
	{
		InsertMissionNotification(epi, NotificationType.Notification, "notification_story_complete", ICON_TROPHY, true);
	}

	private void OnStoryMissionAdvanced(EventParamsInfo epi)
	{
		InsertMissionNotification(epi, NotificationType.Notification, "notification_story_advanced", ICON_STAR, false);
	}

	private void OnGeneralMissionComplete(EventParamsInfo epi)
	{
		InsertMissionNotification(epi, NotificationType.Challenge, "notification_challenge_complete", ICON_STAR, true);
	}

	private void OnGeneralMissionNewChallenge(EventParamsInfo epi)
	{
		InsertMissionNotification(epi, NotificationType.Challenge, "notification_new_challenge", ICON_STAR, false);
	}

	private void OnGeneralMissionSetComplete(EventParamsInfo epi)
	{
		InsertMissionNotification(epi, NotificationType.Challenge, "notification_challenge_set_complete", ICON_TROPHY, true);
	}

	private void OnGeneralMissionProgress(EventParamsInfo epi)
	{
		// Progress is not completed, so it sends no display event; if the same id later completes,
		// the merged entry becomes completed.
		InsertMissionNotification(epi, NotificationType.Challenge, "notification_challenge_progress", ICON_STAR, false);
	}

	private void OnAchievementComplete(EventParamsInfo epi)
	{
		InsertMissionNotification(epi, NotificationType.Achievement, "notification_achievement_complete", ICON_TROPHY, true);
	}

	/// <summary>
	/// A fixed id, so a win that comes before the previous win popup is dismissed merges into it
	/// instead of queueing a second popup.
	/// </summary>
	private void PlayerWonRaceEventHandler(EventParamsInfo epi)
	{
		// A won race was won in first place.
		InsertNotification(GRAPHIC_RACE_WON, Localize.text("notification_race_won"), "", GRAPHIC_GOLD_WREATH, NotificationType.Race, true);
	}

	/// <summary>
	/// Registered for PLAYER_LOSE_RACE; its icon is null, which the race-lost view has no sprite
	/// for anyway.
	/// </summary>
	private void PlayerCompletedRaceEventHandler(EventParamsInfo epi)
	{
		InsertNotification(GRAPHIC_RACE_LOSS, Localize.text("notification_race_lost"), "", null, NotificationType.RaceLost, true);
	}

	/// <summary>
	/// The notification waiting or on show under this id, or null.
	/// </summary>
	private NotificationManager.NotificationModel FindNotification(string id)
	{
		// The entry on show is checked first because it has already been removed from the list.
		if (currentNotificationModel != null && currentNotificationModel.id == id)
		{
			return currentNotificationModel;
		}
		// List.Find returns null when no waiting entry matches.
		return notifications.Find(n => n.id == id);
	}

	/// <summary>
	/// A mission event's notification, under the id its event carries (a mission's, a set's or an achievement's), or else
	/// under its title's term.
	/// </summary>
	private void InsertMissionNotification(EventParamsInfo epi, NotificationType type, string titleTerm, string icon, bool isCompleted)
	{
		// Without a string value, events of one kind share an id and merge, so two progress events
		// become one entry. Events of different kinds carrying the same id also merge, keeping the
		// first kind.
		string id = epi.value as string ?? titleTerm;
		// The body is always empty, so the view's description is cleared for each such
		// notification.
		InsertNotification(id, Localize.text(titleTerm), "", icon, type, isCompleted);
	}

}
