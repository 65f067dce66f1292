/*
 * Runs the title screen. SetupPanel wires every button and event listener and resets the dock
 * buttons to their standard look. It then refreshes the language icon, pending achievements,
 * missions, the daily Facebook reward and the daily video button, and posts TITLESCREEN_ACTIVE.
 * The daily video flow runs through several members: a click marks the reward pending and shows an
 * ad, and the ad state event grants crystals from the definition chosen in RefreshRemainingVideos.
 * While the button is off, Update ticks a countdown. A tutorial event hides everything but the
 * play button, and disabledForTutorial keeps the language, Facebook and video refreshes from
 * showing their buttons again.
 */
using UnityEngine;
using Com.TalbeVel.Utils;

public class TitleScreen : F_Panel, F_EventListener
{
	#region TitleScreen Constants.
	/// <summary>
	/// Size of a full set of active missions. When fewer than this are open, a new set is
	/// generated.
	/// </summary>
	private const int DEFAULT_ACTIVE_MISSIONS = 3;
	/// <summary>
	/// Posted at the end of SetupPanel and in OnDestroy, so other code can track whether this
	/// screen is up.
	/// </summary>
	public const string TITLESCREEN_ACTIVE = "TitleScreenActive";
	public const string TITLESCREEN_INACTIVE = "TitleScreenInactive";
	/// <summary>
	/// Posted by the profile button and handled here to swap between the main dock and the profile
	/// dock.
	/// </summary>
	public const string ENTERING_PROFILE_POPUP = "enteringProfilePopup";
	public const string EXITING_PROFILE_POPUP = "exitingProfilePopup";
	public const string TITLE_SCREEN_HIDE_ALL_EXCEPT_PLAY_NOW = "TITLE_SCREEN_HIDE_ALL_EXCEPT_PLAY_NOW";
	public const string ATTACH_POINTER_TO_STORY = "ATTACH_POINTER_TO_STORY";
	private const string PLAY_LOC_KEY = "hm_playnow";
	private const string LOADING_LOC_KEY = "tm_loading";
	private const string STORY_LOC_KEY = "hm_story";
	private const string WORLD_DRUM = "WorldDrumScreen";
	public const string TOONSTV_URL = "http://www.toons.tv";
	/// <summary>
	/// Sprite name for the language button, built from the two-letter UI language code, e.g. "en"
	/// gives lang_en.
	/// </summary>
	private const string LANGUAGEICON_FORMAT = "lang_{0}";
	#endregion
	
	#region TitleScreen Static.
	/// <summary>
	/// Set to false by the play button and true by the story button before each switches to
	/// WORLD_DRUM, so it records which of the two led there.
	/// </summary>
	[HideInInspector]public static bool StartUpStoryClicked;
	/// <summary>
	/// Any code can set this flag. The next Update clears it and acts as if play had been clicked.
	/// </summary>
	[HideInInspector]public static bool forceIntoWorldDrum = false;
	#endregion
	
	#region TitleScreen Serialized.
	[SerializeField] private F_Button settingsButton;
	[SerializeField] private F_Button infoButton;
	[SerializeField] private F_Button toonsTvButton; // Aka toons.tv
	[SerializeField] private F_Button languageButton;
	[SerializeField] private tk2dSprite languageIcon;
	[SerializeField] private ButtonStateDecorator playButton;
	[SerializeField] private ButtonStateDecorator storyButton;
	[SerializeField] private ButtonStateDecorator teamButton;
	[SerializeField] private GameObject teamSelectedState;
	[SerializeField] private ButtonStateDecorator shopButton;
	[SerializeField] private GameObject shopSelectedState;
	[SerializeField] private ButtonStateDecorator dailyFacebookButtonDeco;
	[SerializeField] private GameObject dailyFacebookButton;
	[SerializeField] private ButtonStateDecorator profileButton;
	[SerializeField] private F_Animator dockAnimator;
	[SerializeField] private F_Animator profileDockAnimator;
	[SerializeField] private GameObject pendingIcon;
	[SerializeField] private GameObject walletGameObject;
	[SerializeField] private GameObject storyGameObject;
	[SerializeField] private F_Button dailyVideoButton;
	[SerializeField] private tk2dSpriteFromTexture[] dailyVideoButtonSprites;
	[SerializeField] private GameObject[] dailyVideoObjectsToDisable;
	[SerializeField] private TextMeshPlus dailyVideoRewardText; 
	/// <summary>
	/// Mirrors the video button's enabled state. It gates video clicks and decides whether the
	/// countdown runs.
	/// </summary>
	private bool dailyVideoButtonEnabled;
	[SerializeField] private GameObject loadingCircle;
	/// <summary>
	/// Once set, refreshes of the language, Facebook and video buttons keep them hidden.
	/// </summary>
	private bool disabledForTutorial;
	[SerializeField] private GameObject clickCollider;
	[SerializeField] private F_Button achievementButton;
	
	// Daily Button
	[SerializeField] private GameObject dailyButtonVideoContainer;
	[SerializeField] private TextMeshPlus dailyButtonTimer;
	
	#endregion
	/// <summary>
	/// Static, so it outlives any single title screen. It is set once the download screen
	/// deactivates.
	/// </summary>
	private static bool hasDownloadFinished;
	/// <summary>
	/// Reward for the next daily video. It is null when no reward definitions exist, and then a
	/// video grants no crystals here.
	/// </summary>
	private DailyRewardDefinition _rewardDef;
	
	#region TitleScreen Serialized Properties
	/// <summary>
	/// Write-only. RefreshRemainingVideos sets it, and GrantDailyVideoReward reads the backing
	/// field.
	/// </summary>
	private DailyRewardDefinition RewardDef {
		set {
			_rewardDef = value;
		}
	}
	#endregion
	
	#region TitleScreen Protected Functions.
	public override void SetupPanel ()
	{
		base.SetupPanel();
		// Handlers and listeners are in place before the refreshes below run and before
		// TITLESCREEN_ACTIVE is posted at the end.
		RegisterListeners();

		// The download screen may have gone before this screen was made.
		loadingCircle.SetActive(!hasDownloadFinished);
		playButton.GetComponentInChildren<LocalizableTextMeshPlus>().SetTerm(hasDownloadFinished ? PLAY_LOC_KEY : LOADING_LOC_KEY);

		teamButton.SetState(BaseDecorator.DecoratorStateNames.STANDARD);
		teamSelectedState.SetActive(false);
		shopButton.SetState(BaseDecorator.DecoratorStateNames.STANDARD);
		shopSelectedState.SetActive(false);
		profileButton.SetState(BaseDecorator.DecoratorStateNames.STANDARD);
		profileDockAnimator.gameObject.SetActive(false);

		UpdateLanguage();
		UpdatePendingAchievements();
		InitializeChallenges();
		CleanUpAnyOrphanEndlessRunnerMissions();
		// CheckDailyReward may award due rewards and decides whether the Facebook button shows.
		// CheckDisplayVideosButton sets the reward definition and the video button state.
		CheckDailyReward();
		CheckDisplayVideosButton();
		EventManager.Instance.PostEvent(TITLESCREEN_ACTIVE);
	}
	
	private void Update ()
	{
		// Handled in Update so a flag set from elsewhere still leads to the switch on this
		// screen's next frame.
		if(forceIntoWorldDrum)
		{
			forceIntoWorldDrum = false;
			PlayClicked(null);
		}
		// Runs every frame but returns at once while the video button is enabled.
		SetDailyVideoCountdown();
	}
	
	protected override void OnDestroy ()
	{
		EventManager.Instance.RemoveHandler(this);
		EventManager.Instance.PostEvent(TITLESCREEN_INACTIVE);
		base.OnDestroy();
	}
	#endregion
	#region TitleScreen Private Functions.
	private void RegisterListeners() {
		settingsButton.OnClick = SettingsClicked;
		infoButton.OnClick = InfoClicked;
		toonsTvButton.OnClick = ToonsTvClicked;
		languageButton.OnClick = LanguageClicked;
		achievementButton.OnClick = AchievementsClicked;
		dailyVideoButton.OnClick = OnDailyVideoClick;
		// The state decorators sit on their buttons' objects.
		playButton.GetComponent<F_Button>().OnClick = PlayClicked;
		storyButton.GetComponent<F_Button>().OnClick = StoryClicked;
		shopButton.GetComponent<F_Button>().OnClick = ShopClicked;
		profileButton.GetComponent<F_Button>().OnClick = ProfileClicked;
		dailyFacebookButton.GetComponent<F_Button>().OnClick = OnDailyButtonClick;

		// Registered under this screen, so OnDestroy removes them all at once.
		EventManager.Instance.RemoveHandler(this);
		EventManager.Instance.AddListener(ENTERING_PROFILE_POPUP, EnteringProfile);
		EventManager.Instance.AddListener(EXITING_PROFILE_POPUP, ExitingProfile);
		EventManager.Instance.AddListener(ShopMenuScreen.EXIT_SHOP, OnExitShop);
		EventManager.Instance.AddListener(EventDispatcher.EXIT_TEAM_SCREEN, OnExitTeams);
		EventManager.Instance.AddListener(LocalizationStringTable.LANGUAGE_CHANGED, OnLanguageChanged);
		EventManager.Instance.AddListener(AchievementManager.ACHIEVEMENT_CLAIMABLE, OnAchievementClaimable);
		EventManager.Instance.AddListener(DailyRewardManager.EVENT_PENDING_LIST_INCREASED, HandleDailyReward);
		EventManager.Instance.AddListener(FacebookManager.LOGIN_COMPLETE, HandleOnLoggedIntoFacebook);
		EventManager.Instance.AddListener(DownloadScreen.DEACTIVED_DOWNLOADSCREEN, DeactivatedDownloadScreen);
		EventManager.Instance.AddListener(ATTACH_POINTER_TO_STORY, AttachTutorialHandToStoryButton);
		EventManager.Instance.AddListener(TITLE_SCREEN_HIDE_ALL_EXCEPT_PLAY_NOW, delegate(EventParamsInfo epi) { HideButtonsForTutorial(); });
		// A pending reward from a watched video is granted, which also rechecks the button.
		// Without one, only the button's availability is rechecked.
		EventManager.Instance.AddListener(EventDispatcher.AD_STATE_CHANGE, delegate(EventParamsInfo epi)
		{
			if(AdManager.PendingReward)
				GrantDailyVideoReward();
			else
				CheckDisplayVideosButton();
		});
	}
	
	private void SettingsClicked(F_Button button) {
		AudioScript.Instance.PlaySFX(FishingSFX.CLICK_BUTTON);
		GuiManager.OpenPopUp(typeof(SettingsGOPopup), false);
	}
	
	private void AchievementsClicked( F_Button button ) {
		AudioScript.Instance.PlaySFX(FishingSFX.CLICK_BUTTON);
		PopUpService.Instance.Create(PopupType.ACHIEVEMENTS);
		// Opens the achievements popup on its claimable list.
		AchievementsService.Instance.SetAchievementStateBeingViewed(new EventParamsInfo().Add(AchievementManager.PARAM_ACHIEVEMENT_STATE, AchievementManager.CLAIMABLE));
	}
	
	private void InfoClicked(F_Button button) {
		AudioScript.Instance.PlaySFX(FishingSFX.CLICK_BUTTON);
		PopUpService.Instance.Create(PopupType.INFO);
	}
	
	private void ToonsTvClicked(F_Button button) {
		AudioScript.Instance.PlaySFX(FishingSFX.CLICK_BUTTON);
		UnityUtils.UnblockPhxInput();

		// The stored status text is compared with NotReachable's name, ignoring case. Only a match
		// skips the ping and shows the network error at once.
		if(UnityUtils.dgInternetStatus.ToLower() != NetworkReachability.NotReachable.ToString().ToLower())
		{
			// The wait popup stays up until one of the ping callbacks takes it away.
			PopUpService.Instance.Create(PopupType.WAIT);
			HTTPServices.Instance.PingHTTPServer(TOONSTV_URL, 10, ToonsPingSucceeded, ToonsPingFailed);
		}
		else
		{
			PopUpService.Instance.Create(PopupType.NETWORK_ERROR);
		}
	}
	#region Toons TV Methods
	
	// Called if the ping to toons.tv was successful.
	private void ToonsPingSucceeded()
	{
		PopUpService.Instance.Remove(PopupType.WAIT, PopUpService.RemoveModeMask.IMMEDIATE_FADE);
		iPhoneUtils.openURLWithString(TOONSTV_URL);
	}
	
	// Called if the ping to toons.tv failed.
	private void ToonsPingFailed()
	{
		PopUpService.Instance.Remove(PopupType.WAIT, PopUpService.RemoveModeMask.IMMEDIATE_FADE);
		PopUpService.Instance.Create(PopupType.NETWORK_ERROR);
	}
	
	#endregion // Toons TV Methods
	
	private void LanguageClicked(F_Button button) {
		AudioScript.Instance.PlaySFX(FishingSFX.CLICK_BUTTON);
		LanguagesScript.Instance.ShowLanguageMenu();
	}
	
	private void ShopClicked(F_Button button) {
		AudioScript.Instance.PlaySFX(FishingSFX.CLICK_BUTTON);
		// The shop button stays selected until the shop posts EXIT_SHOP, which OnExitShop handles.
		shopButton.SetState(BaseDecorator.DecoratorStateNames.SELECTED);
		shopSelectedState.SetActive(true);
		GuiManager.OpenPopUp(typeof(ShopMenuScreen), false);
	}
	
	
	/// <summary>
	/// The profile dock replaces the main dock and the wallet hides. ExitingProfile undoes each of
	/// these steps.
	/// </summary>
	private void EnteringProfile(EventParamsInfo epi) {
		profileButton.SetState(BaseDecorator.DecoratorStateNames.SELECTED);
		dockAnimator.gameObject.SetActive(false);
		profileDockAnimator.gameObject.SetActive(true);
		walletGameObject.SetActive(false);
	}
	
	private void ExitingProfile(EventParamsInfo epi) {
		profileButton.SetState(BaseDecorator.DecoratorStateNames.STANDARD);
		profileDockAnimator.gameObject.SetActive(false);
		dockAnimator.gameObject.SetActive(true);
		walletGameObject.SetActive(true);
	}
	
	private void OnExitShop( EventParamsInfo epi ) {
		shopButton.SetState(BaseDecorator.DecoratorStateNames.STANDARD);
		shopSelectedState.SetActive(false);
	}
	private void OnExitTeams( EventParamsInfo epi ) {
		teamButton.SetState(BaseDecorator.DecoratorStateNames.STANDARD);
		teamSelectedState.SetActive(false);
	}
	
	private void ProfileClicked(F_Button button) {
		AudioScript.Instance.PlaySFX(FishingSFX.CLICK_BUTTON);
		// The profile dock shows while the profile is open; a second tap closes it.
		EventManager.Instance.PostEvent(profileDockAnimator.gameObject.activeSelf ? EXITING_PROFILE_POPUP : ENTERING_PROFILE_POPUP);
	}
	
	private void PlayClicked(F_Button button) {
		AudioScript.Instance.PlaySFX(FishingSFX.CLICK_BUTTON);
		// Cleared here and set by StoryClicked, so the flag tells which of the two buttons led to
		// WORLD_DRUM.
		StartUpStoryClicked = false;
		F_StateManager.self.SwitchScreen(WORLD_DRUM);
	}
	
	private void StoryClicked(F_Button button) {
		AudioScript.Instance.PlaySFX(FishingSFX.CLICK_BUTTON);
		// Hides the tutorial hand that AttachTutorialHandToStoryButton places on this button.
		Tutorial_Hand.Hide();
		StartUpStoryClicked = true;
		F_StateManager.self.SwitchScreen(WORLD_DRUM);
	}
	
	private void OnLanguageChanged(EventParamsInfo epi) {
		UpdateLanguage();
	}
	
	private void UpdateLanguage() {
		// The button shows only on Android, and never once the tutorial has hidden the buttons.
		languageButton.gameObject.SetActive(Application.platform == RuntimePlatform.Android && !disabledForTutorial);
		languageIcon.SetSprite(string.Format(LANGUAGEICON_FORMAT, System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName));
	}
	#region Achievements
	private void UpdatePendingAchievements() {
		// The mark shows while an achievement waits to be claimed.
		pendingIcon.SetActive(PlayerInfo.Instance.claimableAchievements != null && PlayerInfo.Instance.claimableAchievements.Count > 0);
	}
	
	private void OnAchievementClaimable(EventParamsInfo epi) {
		UpdatePendingAchievements();
	}
	#endregion
	
	// Challenges.
	private void InitializeChallenges () {
		// A fresh set is drawn when fewer missions than a set's are open.
		if(GeneralMissionManager.Instance.GetActiveMissions().Count < DEFAULT_ACTIVE_MISSIONS)
			GeneralMissionManager.Instance.GenerateMissions();
	}
	#region Daily Reward.
	
	private void CheckDailyReward() {
		// The reward list exists once the daily reward manager has loaded.
		if(!DailyRewardManager.Instance.IsLoaded)
		{
			dailyFacebookButton.SetActive(false);
			return;
		}
		// Due rewards are awarded first, then the Facebook button is rebuilt from the pending
		// list. HandleDailyReward is called with null because it never reads its argument.
		DailyRewardManager.Instance.CheckAndAwardRewards();
		HandleDailyReward(null);
	}
	
	private void HandleDailyReward( EventParamsInfo epi ) {
		// The Facebook button shows while a login reward waits for a player not logged in.
		bool pending = false;
		foreach(DailyRewardDefinition reward in DailyRewardManager.Instance.PendingRewards)
		{
			if(reward.handler == DailyRewardManager.FACEBOOK_LOGIN)
				pending = true;
		}
		// The button needs a pending Facebook login reward, no logged-in user and no tutorial. The
		// decorator still shows selected whenever such a reward is pending.
		dailyFacebookButton.SetActive(pending && FacebookManager.Instance.User == null && !disabledForTutorial);
		dailyFacebookButtonDeco.SetState(pending ? BaseDecorator.DecoratorStateNames.SELECTED : BaseDecorator.DecoratorStateNames.STANDARD);
	}
	
	private void OnDailyButtonClick( F_Button button ) {
		AudioScript.Instance.PlaySFX(FishingSFX.CLICK_BUTTON);
		// The result comes back as LOGIN_COMPLETE, which HandleOnLoggedIntoFacebook handles.
		FacebookManager.Instance.Login();
	}
	
	private void HandleOnLoggedIntoFacebook( EventParamsInfo epi ) {
		// The button hides at once, then CheckDailyReward checks rewards again and recomputes it.
		dailyFacebookButton.SetActive(false);
		CheckDailyReward();
	}
	
	private void OnDailyVideoClick( F_Button button ) {
		// Clicks are ignored while the button is greyed out, including during the countdown.
		if(!dailyVideoButtonEnabled)
			return;
		AudioScript.Instance.PlaySFX(FishingSFX.CLICK_BUTTON);
		// The reward waits for the ad to finish; the ad state change grants it.
		AdManager.PendingReward = true;
		AdManager.Instance.View();
		// Disabled right away, so a second tap cannot start another ad before the state change
		// arrives.
		SetDailyVideoEnabled(false);
	}
	
	private void GrantDailyVideoReward() {
		// Without a definition no crystals are added, but the promotion reward, the timestamp and
		// the save still happen.
		if(_rewardDef != null)
			DashApplication.SetLifeCrystals(DashApplication.GetLifeCrystals() + _rewardDef.Crystals);
		PromotionManager.Instance.ApplyDailyReward();
		// This time starts the one-day countdown shown by SetDailyVideoCountdown.
		PersistentDataManager.settings.lastChargeVideoView = System.DateTime.Now;
		DashApplication.SaveData();
		CheckDisplayVideosButton();
	}
	
	private void CheckDisplayVideosButton() {
		RefreshRemainingVideos();
		// The button is enabled only while ads should display and at least one video remains. With
		// 0 remaining it turns off and the countdown starts.
		SetDailyVideoEnabled(AdManager.Instance.ShouldDisplay && PromotionManager.RemainingVideos() > 0);
	}
	
	private void RefreshRemainingVideos() {
		int remaining = PromotionManager.RemainingVideos();
		dailyVideoRewardText.text = remaining.ToString();
		// The reward definition is chosen by consecutive views, derived from the remaining count.
		RewardDef = DefinitionManager.Instance.RewardsDef != null ? DefinitionManager.Instance.GetDailyRewardsDef(PromotionManager.ConsecutiveViews(remaining)) : null;
	}
	
	private void DeactivatedDownloadScreen( EventParamsInfo epi ) {
		// Recorded in the static flag, so a title screen set up later starts in the finished
		// state.
		hasDownloadFinished = true;
		loadingCircle.SetActive(false);
		playButton.GetComponentInChildren<LocalizableTextMeshPlus>().SetTerm(PLAY_LOC_KEY);
	}
	
	private void SetDailyVideoCountdown() {
		// While no video can be watched, the timer counts down to a day after the last one.
		if(dailyVideoButtonEnabled)
			return;
		// For example, with the last view at 08:00 and the time now 20:00 the same day, the timer
		// shows 12 hours.
		System.TimeSpan left = PersistentDataManager.settings.lastChargeVideoView.AddDays(1) - System.DateTime.Now;
		dailyButtonTimer.text = FormattingUtils.GetAbbreviatedTimeString(left);
	}
	
	private void SetDailyVideoEnabled( bool enabled ) {
		dailyVideoButtonEnabled = enabled;
		dailyVideoButton.SetIsEnabled(enabled);
		// When disabled, the sprites are drawn at half brightness and the extra objects hide. The
		// container shows only outside the tutorial, and the timer shows exactly when the button
		// is off.
		foreach(tk2dSpriteFromTexture sprite in dailyVideoButtonSprites)
			sprite.color = enabled ? Color.white : new Color(0.5f, 0.5f, 0.5f, 1f);
		foreach(GameObject obj in dailyVideoObjectsToDisable)
			obj.SetActive(enabled);
		dailyButtonVideoContainer.SetActive(enabled && !disabledForTutorial);
		dailyButtonTimer.gameObject.SetActive(!enabled);
	}
	#endregion
	#region Tutorial
	
	private void HideButtonsForTutorial() {
		// Only the play button stays; the click collider blocks the rest of the screen.
		disabledForTutorial = true;
		settingsButton.gameObject.SetActive(false);
		infoButton.gameObject.SetActive(false);
		toonsTvButton.gameObject.SetActive(false);
		languageButton.gameObject.SetActive(false);
		achievementButton.gameObject.SetActive(false);
		storyButton.gameObject.SetActive(false);
		teamButton.gameObject.SetActive(false);
		shopButton.gameObject.SetActive(false);
		profileButton.gameObject.SetActive(false);
		dailyFacebookButton.SetActive(false);
		dailyButtonVideoContainer.SetActive(false);
		walletGameObject.SetActive(false);
		storyGameObject.SetActive(false);
		pendingIcon.SetActive(false);
		clickCollider.SetActive(true);
	}
	
	private void AttachTutorialHandToStoryButton( EventParamsInfo epi ) {
		// The story objects that the tutorial hid are shown again before the hand is placed.
		storyGameObject.SetActive(true);
		storyButton.gameObject.SetActive(true);
		// The hand takes screen pixels, so the button's world position goes through the main
		// camera and is truncated to whole numbers.
		Vector3 point = Camera.main.WorldToScreenPoint(storyButton.transform.position);
		Tutorial_Hand.Show((int)point.x, (int)point.y, 0, Tutorial_Hand.States.LOOPING);
	}
	#endregion
	
	private void CleanUpAnyOrphanEndlessRunnerMissions() {
		// Missions of an endless run that belong to no set are left over from it.
		foreach(MissionManager<GeneralMissionManager>.MissionProgress progress in GeneralMissionManager.Instance.GetActiveMissions().ToArray())
		{
			// The loop walks an array copy, so removing a mission here does not disturb the
			// iteration.
			if(progress.missionData.missionSet == null)
				GeneralMissionManager.Instance.RemoveMissionFromActiveMissions(progress.missionData.missionId);
		}
	}
	#endregion // Title Screen Private Functions.
}
