using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One event card. The loading root stays up until a banner texture is ready. The card then shows a
/// countdown, a claimable rank, or an expired rank.
/// </summary>
public class EventTemplate : BaseMonoBehaviour
{
	public System.Action<SpecialEventData> SelectEventHandler;
	public System.Action<ClaimableEventData> ClaimRewardHandler;
	
	const string EVENT_IMAGE_URL_FORMAT = "http://cdn.example/prod/spdash/events/images/banner_{0}.jpg";
	const string EVENT_NAME_FORMAT = "se_name_{0}";
	const string EVENT_DETAILS_FORMAT = "se_details_{0}";
	const string EVENT_DESCRIPTION_FORMAT = "se_description_{0}";
	
	[SerializeField] private GameObject loadingRoot;
	[SerializeField] private GameObject loadedRoot;
	[SerializeField] private GameObject activeEventRoot;
	[SerializeField] private GameObject completedEventRoot;
	
	[SerializeField] private tk2dSpriteFromTexture eventBackground;
	[SerializeField] private LocalizableTextMeshPlus eventName;
	[SerializeField] private LocalizableTextMeshPlus eventDetails;
	[SerializeField] private LocalizableTextMeshPlus eventDescription;
	[SerializeField] private TextMeshPlus timeRemaining;
	[SerializeField] private TextMeshPlus rank;
	
	[SerializeField] private GameObject requiredTeamRoot;
	[SerializeField] private TextMeshPlus requiredTeam;
	[SerializeField] private tk2dSpriteFromTexture requiredTeamIcon;
	[SerializeField] private tk2dSprite requiredTeamIconBackground;
	[SerializeField] private F_Button selectButton;
	[SerializeField] private F_Button claimButton;

	private SpecialEventData eventData;
	private ClaimableEventData playerRewards;
	
	// the time difference between the server time and the device time (we just use
	// server time - device time and get the time diff and add this diff to the device
	// time to estimate the server time)
	private System.TimeSpan serverTimeDelta; 
	
	/// <summary>
	/// Banner cache shared by every card for the app session, keyed by eventBackgroundKey. It is
	/// created lazily in DownloadBannerRoutine.
	/// </summary>
	static Dictionary<string, Texture2D> eventBackgroundTextures = null;

	public string EventGuid
	{
		get { return eventData.eventGuid; }
	}

	/// <summary>
	/// A null claimableEventData leaves any earlier playerRewards in place. initAsClaimable only
	/// matters for active events.
	/// </summary>
	public void Init(SpecialEventData eventData, System.TimeSpan serverTimeDelta, bool initAsClaimable, ClaimableEventData claimableEventData = null)
	{
		this.eventData = eventData;
		this.serverTimeDelta = serverTimeDelta;
		selectButton.OnClick = this.OnSelectClicked;

		if (claimableEventData != null)
		{
			playerRewards = claimableEventData;
		}
		
		// On a cache hit LoadComplete runs before Init returns, so these must be set first.
		loadingRoot.SetActive(true);
		loadedRoot.SetActive(false);

		// If we already have downloaded this banner, then just use it
		if (eventBackgroundTextures != null && eventBackgroundTextures.ContainsKey(eventData.eventBackgroundKey))
		{
			LoadComplete(eventBackgroundTextures[eventData.eventBackgroundKey], initAsClaimable);
		}
		else
		{
			StartCoroutine(DownloadBannerRoutine(initAsClaimable));
		}
	}
	
	IEnumerator DownloadBannerRoutine(bool initAsClaimable)
	{
		// If the static cache doesn't exist, then create it
		if (eventBackgroundTextures == null)
		{
			eventBackgroundTextures = new Dictionary<string, Texture2D>();
		}
			
		string bannerUrl = string.Format(EventTemplate.EVENT_IMAGE_URL_FORMAT, eventData.eventBackgroundKey);
		
		// Download the event banner
        WWW imageDownload = new WWW(bannerUrl);
        yield return imageDownload;
		
		// Create the menu background texture
        Texture2D bannerTexture = new Texture2D(4, 4, TextureFormat.ARGB32, false);
        imageDownload.LoadImageIntoTexture(bannerTexture);
		// Let the animation manager know not to create a SpriteAnim for the background
		// sprite due to the texture being created at runtime
		bannerTexture.name = AnimationManager.DO_NOT_CREATE_SPRITE_FOR_TEXTURE;
		// Stored under its key so later cards with the same key skip the download.
		if (string.IsNullOrEmpty(imageDownload.error))
		{
			eventBackgroundTextures[eventData.eventBackgroundKey] = bannerTexture;
		}
		
		LoadComplete(bannerTexture, initAsClaimable);
	}
	
	void LoadComplete(Texture2D bannerTexture, bool initAsClaimable)
	{
		// Set up the background
		eventBackground.texture = bannerTexture;

		// Set up the name
		string eventNameString = string.Format(EVENT_NAME_FORMAT, eventData.eventNameKey);
		eventName.LocalizationKey = eventNameString;
		
		// Set up the information
		string eventDetailsString = string.Format(EVENT_DETAILS_FORMAT, eventData.eventDetailsKey);	
		eventDetails.LocalizationKey = eventDetailsString;
		string eventDescriptionString = string.Format(EVENT_DESCRIPTION_FORMAT, eventData.eventDescriptionKey);
		eventDescription.LocalizationKey = eventDescriptionString;

		// Set up the required team
		string teamIconName = "premade_em_1_prez";
		string teamName;
		// IDs 1 to 3 pick a premade icon and team name. Any other ID hides the required-team row
		// and leaves teamName empty.
		switch (eventData.eventRequiredTeamID)
		{
			case 1:
				teamIconName = "premade_em_1_prez"; // Left Over Squad
                teamName = Localize.text("teamname_em1_leftoverssquad");
				break;
				
			case 2:
				teamIconName = "premade_em_2_prez"; // Hoppo Hooligans
                teamName = Localize.text("teamname_em2_hopohooligans");
				break;
				
			case 3:
				teamIconName = "premade_em_3_prez"; // #1 Sunburn
                teamName = Localize.text("teamname_em3_number1sunburn");
				break;
			
			default:
				requiredTeamRoot.SetActive(false);
				teamName = "";
				break;
		}
		
		// This runs for every ID, so eventRequiredTeamID must be a valid index into
		// ACT_INPUT_COLORS.
		string colorHex = StringUtils.CreateColorInHexadecimalFormat(FathomColors.ACT_INPUT_COLORS[eventData.eventRequiredTeamID]);
		string teamNameString = string.Format("Requires <color={0}>{1}</color>", colorHex, teamName);

		requiredTeam.Text = teamNameString;
		requiredTeamIcon.texture = Resources.Load(Constants.SpecialEvents.TEAM_ICON_ROOT + teamIconName) as Texture2D;
		requiredTeamIconBackground.color = FathomColors.ACT_INPUT_COLORS[eventData.eventRequiredTeamID];

		// Init as either active or expired, then make the loadedRoot visible
		if (eventData.eventIsActive)
		{
			if (initAsClaimable)
			{
				InitAsEventClaimable();
			}
			else
			{
				InitAsEventActive();
			}
		}
		else
		{
			InitAsEventExpired();
		}
		
		loadingRoot.SetActive(false);
		loadedRoot.SetActive(true);
	}
	
	private void InitAsEventActive()
	{
		StartCoroutine(InitAsEventActiveRoutine());
	}
	
	IEnumerator InitAsEventActiveRoutine()
	{
		activeEventRoot.SetActive(true);
		completedEventRoot.SetActive(false);
		
		// Just update the time remaining once a second, no need for more accuracy
		while (true)
		{
			// Delta is device minus server, so subtracting it estimates server now. Example:
			// device 12:00:10, delta 10 s gives 12:00:00, and an end time of 12:30:00 shows 30
			// minutes left.
			System.TimeSpan timeLeft = eventData.eventEndTimeUTC - (System.DateTime.UtcNow - serverTimeDelta);
			timeRemaining.Text = FormattingUtils.GetAbbreviatedTimeString(timeLeft);
			
			// The loop ends only when the coroutine is stopped, by disabling or destroying the
			// card.
			yield return new WaitForSeconds(1);
		}
	}
	
	private void InitAsEventExpired()
	{
		activeEventRoot.SetActive(false);
		completedEventRoot.SetActive(true);
		
		// Mark it as completed if they claimed their reqards
		if (playerRewards != null)
		{
			// A stored rewards record means the event was claimed, so the claim button is hidden
			// and its rank shown.
			claimButton.gameObject.SetActive(false);
			rank.Text = playerRewards.Rank.ToString();
		}
		// Mark it as missed if they did not
		else
		{
			// No rewards record means the event was missed.
			rank.Text = "-";
		}
	}
	
	private void InitAsEventClaimable()
	{
		activeEventRoot.SetActive(false);
		completedEventRoot.SetActive(true);
		claimButton.gameObject.SetActive(true);
		
		// Claimable cards need playerRewards, which is dereferenced here.
		rank.Text = playerRewards.Rank.ToString();
		
		claimButton.OnClick = this.OnClaimClicked;
	}
	
	/// <summary>
	/// A null handler makes the click do nothing.
	/// </summary>
	private void OnSelectClicked(F_Button button)
	{
		if (SelectEventHandler != null)
		{
			SelectEventHandler(eventData);
		}
	}
	
	private void OnClaimClicked(F_Button button)
	{
		if (ClaimRewardHandler != null)
		{
			ClaimRewardHandler(playerRewards);
		}
	}
}
