using UnityEngine;
using Com.TalbeVel.Utils;

public class TitleScreen : F_Panel, F_EventListener
{
	#region TitleScreen Constants.
	private const int DEFAULT_ACTIVE_MISSIONS = 3;
	public const string TITLESCREEN_ACTIVE = "TitleScreenActive";
	public const string TITLESCREEN_INACTIVE = "TitleScreenInactive";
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
	/// Formatted with a language code, e.g. "en" gives "lang_en".
	/// </summary>
	private const string LANGUAGEICON_FORMAT = "lang_{0}";
	#endregion
	
	#region TitleScreen Static.
	/// <summary>
	/// Static, so the value is shared by every TitleScreen and outlives a destroyed screen. A new
	/// title screen sees whatever was last set unless it is reset by hand.
	/// </summary>
	[HideInInspector]public static bool StartUpStoryClicked;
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
	/// Not serialized, so it starts false each time the screen is created.
	/// </summary>
	private bool dailyVideoButtonEnabled;
	[SerializeField] private GameObject loadingCircle;
	/// <summary>
	/// Not serialized either, so it also starts false.
	/// </summary>
	private bool disabledForTutorial;
	[SerializeField] private GameObject clickCollider;
	[SerializeField] private F_Button achievementButton;
	
	// Daily Button
	[SerializeField] private GameObject dailyButtonVideoContainer;
	[SerializeField] private TextMeshPlus dailyButtonTimer;
	
	#endregion
	/// <summary>
	/// Also static, so it stays set across title screen instances for the life of the app.
	/// </summary>
	private static bool hasDownloadFinished;
	private DailyRewardDefinition _rewardDef;
	
	#region TitleScreen Serialized Properties
	/// <summary>
	/// Setter only, with no getter, so reads must use _rewardDef.
	/// </summary>
	private DailyRewardDefinition RewardDef {
		set {
			_rewardDef = value;
		}
	}
	#endregion
	
	#region TitleScreen Protected Functions.
	/// <summary>
	/// Overrides F_Panel's setup, so callers holding an F_Panel reference reach this version.
	/// </summary>
	public override void SetupPanel ()
	{
	}
	
	/// <summary>
	/// Unity calls this every frame while the component is enabled, so any work here runs at frame
	/// rate.
	/// </summary>
	private void Update ()
	{
	}
	
	/// <summary>
	/// Overrides the F_Panel version. The base cleanup runs only if this calls base.OnDestroy().
	/// </summary>
	protected override void OnDestroy ()
	{
	}
	#endregion
	#region TitleScreen Private Functions.
	private void RegisterListeners() {
	}
	
	private void SettingsClicked(F_Button button) {
	}
	
	private void AchievementsClicked( F_Button button ) {
	}
	
	private void InfoClicked(F_Button button) {
	}
	
	private void ToonsTvClicked(F_Button button) {
	}
	#region Toons TV Methods
	
	// Called if the ping to toons.tv was successful.
	private void ToonsPingSucceeded()
	{
	}
	
	// Called if the ping to toons.tv failed.
	private void ToonsPingFailed()
	{
	}
	
	#endregion // Toons TV Methods
	
	private void LanguageClicked(F_Button button) {
	}
	
	private void ShopClicked(F_Button button) {
	}
	
	
	private void EnteringProfile(EventParamsInfo epi) {
	}
	
	private void ExitingProfile(EventParamsInfo epi) {
	}
	
	private void OnExitShop( EventParamsInfo epi ) {
	}
	private void OnExitTeams( EventParamsInfo epi ) {
	}
	
	private void ProfileClicked(F_Button button) {
	}
	
	private void PlayClicked(F_Button button) {
	}
	
	private void StoryClicked(F_Button button) {
	}
	
	private void OnLanguageChanged(EventParamsInfo epi) {
	}
	
	private void UpdateLanguage() {
	}
	#region Achievements
	private void UpdatePendingAchievements() {
	}
	
	private void OnAchievementClaimable(EventParamsInfo epi) {
	}
	#endregion
	
	// Challenges.
	private void InitializeChallenges () {
	}
	#region Daily Reward.
	
	private void CheckDailyReward() {
	}
	
	private void HandleDailyReward( EventParamsInfo epi ) {
	}
	
	private void OnDailyButtonClick( F_Button button ) {
	}
	
	private void HandleOnLoggedIntoFacebook( EventParamsInfo epi ) {
	}
	
	private void OnDailyVideoClick( F_Button button ) {
	}
	
	private void GrantDailyVideoReward() {
	}
	
	private void CheckDisplayVideosButton() {
	}
	
	private void RefreshRemainingVideos() {
	}
	
	private void DeactivatedDownloadScreen( EventParamsInfo epi ) {
	}
	
	private void SetDailyVideoCountdown() {
	}
	
	private void SetDailyVideoEnabled( bool enabled ) {
	}
	#endregion
	#region Tutorial
	
	private void HideButtonsForTutorial() {
	}
	
	private void AttachTutorialHandToStoryButton( EventParamsInfo epi ) {
	}
	#endregion
	
	private void CleanUpAnyOrphanEndlessRunnerMissions() {
	}
	#endregion // Title Screen Private Functions.
}
