using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;

/// <summary>
/// Row for one event reward. The event id is used for both the localized name key and the banner
/// image name.
/// </summary>
public class LeaderboardRewardEntry : MonoBehaviour
{
    private const string EVENTS_PARTICIPATED_KEY = "EVENTS_PARTICIPATED";
    private const string EVENTS_REWARDS_CLAIMED_KEY = "EVENTS_REWARDS_CLAIMED";
    private const string EVENT_NAME_FORMAT = "se_name_{0}";
    private const string EVENT_IMAGE_URL_FORMAT = "http://cdn.example/prod/spdash/events/images/banner_{0}.jpg";
    
    [SerializeField]
    private F_Button ClaimButton;
    [SerializeField]
    private LocalizableTextMeshPlus EventNameText;
    [SerializeField]
    private TextMeshPlus RankingText;
    [SerializeField]
    private tk2dSpriteFromTexture eventBackground;
    private List<Reward> eventRewards;
    
    private int _rank;
    public int rank
    {
        set
        {
            _rank = value;
            UpdateRank();
        }
    }
    
    private string _eventId;
    public string eventId
    {
        set
        {
            _eventId = value;
            UpdateEventName();
        }
    }
    
    /// <summary>
    /// Finds what the event gives for the entry's rank, and offers the claim while it has not been
    /// claimed. A ranked entry means the player took part in the event.
    /// </summary>
    public void GetRewards ()
    {
        eventRewards = SpecialEventsData.Instance.GetRankRewards(_eventId, _rank);
        if (_rank >= 0 && !IsListed(EVENTS_PARTICIPATED_KEY, _eventId))
        {
            PlayerPrefs.SetString(EVENTS_PARTICIPATED_KEY, PlayerPrefs.GetString(EVENTS_PARTICIPATED_KEY) + _eventId + ",");
        }
        ClaimButton.OnClick = ClaimButtonClick;
        ClaimButton.gameObject.SetActive(eventRewards.Count > 0 && !IsListed(EVENTS_REWARDS_CLAIMED_KEY, _eventId));
        StartCoroutine(DownloadAndDisplayBanner());
    }

    /// <summary>
    /// Whether the event is among those saved under the key, as a list ended by commas.
    /// </summary>
    private static bool IsListed(string key, string eventId)
    {
        return Array.IndexOf(PlayerPrefs.GetString(key).Split(','), eventId) >= 0;
    }
    
    IEnumerator DownloadAndDisplayBanner ()
    {
        // The id goes into the banner file name as it stands, e.g. id 12 requests banner_12.jpg.
        String url = string.Format(EVENT_IMAGE_URL_FORMAT, _eventId);
        WWW www = new WWW(url);
        yield return www;
        Texture2D bannerTexture = www.texture;

        LoadComplete(bannerTexture);
    }
    
    /// <summary>
    /// Loads the banner.
    /// </summary>
    /// <param name="bannerTexture">Banner texture.</param>

    private void LoadComplete (Texture2D bannerTexture)
    {
        eventBackground.SetTexture(bannerTexture);
    }
    
    private void UpdateEventName() {
        // The name key is "se_name_" plus the id, e.g. "se_name_12". Setting stringId localizes
        // the text again.
        string eventNameKey = string.Format(EVENT_NAME_FORMAT, _eventId);
        EventNameText.stringId = eventNameKey;
    }
    
    /// <summary>
    /// A negative rank shows the message. Otherwise the rank is formatted into the "reward" string.
    /// </summary>
    private void UpdateRank() {
        if (_rank < 0)
        {
            RankingText.text = Localize.text("leaderboard_message_5");
        }
        else
        {
            RankingText.text = string.Format(Localize.text("reward"), _rank);
        }
    }

    /// <summary>
    /// The rewards are claimed once: the event is saved as claimed before the reward popup grants
    /// them, and later claims do nothing.
    /// </summary>
    private void ClaimButtonClick (F_Button button)
    {
        if (eventRewards.Count == 0 || IsListed(EVENTS_REWARDS_CLAIMED_KEY, _eventId))
        {
            return;
        }
        PlayerPrefs.SetString(EVENTS_REWARDS_CLAIMED_KEY, PlayerPrefs.GetString(EVENTS_REWARDS_CLAIMED_KEY) + _eventId + ",");
        ClaimButton.gameObject.SetActive(false);
        GuiManager.OpenPopUp(typeof(EventRewardGOPopUp), false, eventRewards, _rank);
    }
}
