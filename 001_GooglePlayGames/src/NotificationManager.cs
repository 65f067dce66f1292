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
		public string id;
		
		public string title;
		
		public string body;
		
		public string icon;
		
		public NotificationType type;
		
		public bool isCompleted;

		public NotificationModel(string id, string title, string body, string icon, NotificationType type, bool isCompleted)
		{
		}

		/// <summary>
		/// Overload that also carries title and body colours. The other constructor takes neither.
		/// </summary>
		public NotificationModel(string id, string title, Color titleColor, string body, Color bodyColor, string icon, NotificationType type, bool isCompleted)
		{
		}
	}

	private class NotificationView
	{
		public GameObject popup;
		
		public TextMeshPlus title;
		
		public TextMeshPlus description;
		
		public tk2dSprite icon;
		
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

	private NotificationManager.NotificationView[] notificationViews;
	
	private bool isCurrentNotificationUpdateNeeded;
	
	private NotificationManager.NotificationModel currentNotificationModel;
	
	private NotificationManager.NotificationView currentNotificationView;

	private void Awake()
	{
	}

	private void OnDestroy()
	{
	}

	private void Update()
	{
	}

	private void UpdateNotificationView(NotificationManager.NotificationModel model, NotificationManager.NotificationView view)
	{
	}

	/// <summary>
	/// Overloads mirror the two NotificationModel constructors, one with text colours and one
	/// without.
	/// </summary>
	public void InsertNotification(string id, string title, string body, string icon, NotificationType type, bool isCompleted)
	{
	}

	public void InsertNotification(string id, string title, Color titleColor, string body, Color bodyColor, string icon, NotificationType type, bool isCompleted)
	{
	}

	public void ShowNotification(string id, string title, string body, string icon, NotificationType type, bool isCompleted)
	{
	}

	private void UpdateNotificationModel(NotificationManager.NotificationModel notification, string title, string body, string icon)
	{
	}

	private void UpdateNotificationModel(NotificationManager.NotificationModel notification, string title, Color titleColor, string body, Color bodyColor, string icon)
	{
	}

	private void OnStoryMissionClaimable(EventParamsInfo epi)
	{
	}

	private void OnStoryComplete(EventParamsInfo epi)
	{
	}

	private void OnStoryMissionAdvanced(EventParamsInfo epi)
	{
	}

	private void OnGeneralMissionComplete(EventParamsInfo epi)
	{
	}

	private void OnGeneralMissionNewChallenge(EventParamsInfo epi)
	{
	}

	private void OnGeneralMissionSetComplete(EventParamsInfo epi)
	{
	}

	private void OnGeneralMissionProgress(EventParamsInfo epi)
	{
	}

	private void OnAchievementComplete(EventParamsInfo epi)
	{
	}

	private void PlayerWonRaceEventHandler(EventParamsInfo epi)
	{
	}

	private void PlayerCompletedRaceEventHandler(EventParamsInfo epi)
	{
	}

}
