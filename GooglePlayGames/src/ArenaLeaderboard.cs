/*
 * Rebuilds the arena leaderboard rows under leaderboardContainer, once from Awake and again
 * whenever UPDATE_LEADERBOARDS is posted. UpdateLeaderboards first destroys the old rows and then
 * fetches the player inside a UWS_Control request coroutine. The first pass, which passes a null
 * event, hands LeaderboardHandler a callback that builds both the entry list and the player's own
 * row. Later event-driven passes build only the kind chosen by the serialized weekly flag.
 * PopulateLeaderboard adds one ArenaLeaderboardListItem row per entry and sets the scrollable
 * area's content length.
 */
using System;
using UnityEngine;

public class ArenaLeaderboard : MonoBehaviour, F_EventListener
{
    public const string UPDATE_LEADERBOARDS = "update_leaderboards";
    /// <summary>
    /// Scroll length given to each leaderboard entry; for example, 10 entries give a content length
    /// of 35.
    /// </summary>
    private const float ENTRY_HEIGHT = 3.5f;
    [SerializeField]
    private tk2dUIScrollableArea scrollableArea;
    [SerializeField]
    private GameObject leaderboardContainer;
    [SerializeField]
    private string leaderboardItemPath;
    [SerializeField]
    private bool weekly;

    private void Awake() 
    {
        EventManager.Instance.AddHandler(UPDATE_LEADERBOARDS, new EventManager.EventDelegate(UpdateLeaderboards));
        // Passing null sends this first build down the NotifyLeaderBoardUpdate route, where both
        // lists are populated.
        UpdateLeaderboards(null);
    }

    private void OnDestroy()
    {
        // Drops the handlers registered for this listener, so a destroyed board is not rebuilt by
        // a later UPDATE_LEADERBOARDS.
        EventManager.Instance.RemoveHandler(this);
    }

    private void UpdateLeaderboards(EventParamsInfo epi)
    {
        // Unity's Object.Destroy is deferred until the end of the frame, so the children can be
        // walked while being destroyed, and they are gone before any new rows are added by the
        // callbacks.
        foreach (Transform child in this.leaderboardContainer.transform)
        {
            UnityEngine.Object.Destroy(child.gameObject);
        }
        StartCoroutine(UWS_Control.Instance.RequestProcessing(() => 
        {
            string statusMessage;
            if (epi == null)
            {
                // The callback builds the all-entries list and then the player's row, and
                // afterwards hands the leaderboard callback back through DontDestroy.
                LeaderboardHandler.OnArenaLeaderboardUpdated = (delegate
                {
                    PopulateLeaderboard(false);
                    PopulateLeaderboard(true);
                    DontDestroy.Instance.RestoreLeaderboardUpdateCallback();
                });
                statusMessage = UWS_player.GET(UWS_Control.Instance.Player, 
                    UWS_Player.NotifyLeaderBoardUpdate);
            }
            else
            {
                statusMessage = UWS_player.GET(UWS_Control.Instance.Player, adapter =>
                {
                    PopulateLeaderboard(weekly);
                    DontDestroy.Instance.RestoreLeaderboardUpdateCallback();
                }, UWS_player.IGNORABLE_NETWORK_ERROR_MESSAGE);
            }

            // A blank status means the GET was issued; anything else is only logged.
            if (!statusMessage.IsNullOrWhiteSpace())
            {
                Debug.LogError("[refact] " + statusMessage);
            }

        }));
        AnalyticsManager.Instance.SendScreenView(ScreenViewEventArgs.ScreenType.Clicked_ArenaLobby_Leaderboard);
    }

    private void PopulateLeaderboard(bool weekly)
    {        
        // Weekly mode shows a single row for the local player, with a fixed content length of 4.
        if (weekly)
        {
            GameObject playerRow = new GameObject("player");
            playerRow.transform.localPosition = Vector3.zero;
            playerRow.transform.parent = leaderboardContainer.transform;
            ArenaLeaderboardListItem item = playerRow.AddComponent<ArenaLeaderboardListItem>();
            item.DisplayPlayer(UWS_Control.Instance.Player, weekly, false); 
        }
        else
        {
            int entryCount = LeaderboardHandler.Entries.Count;
            for (int i = 0; i < entryCount; i++)
            {
                LeaderboardHandler.LBEntry entry = LeaderboardHandler.Entries[i];
                GameObject entryRow = new GameObject("player");
                entryRow.transform.localPosition = Vector3.zero;
                entryRow.transform.parent = leaderboardContainer.transform;
                ArenaLeaderboardListItem item = entryRow.AddComponent<ArenaLeaderboardListItem>();
                item.DisplayPlayer(entry, false);
            }
        }

        // For example, 8 entries in the non-weekly list give a content length of 3.5 × 8 = 28.
        scrollableArea.SetContentLength(weekly ? 4f : (ENTRY_HEIGHT * LeaderboardHandler.Entries.Count));
        AnalyticsManager.Instance.SendScreenView(ScreenViewEventArgs.ScreenType.Clicked_ArenaLobby_Leaderboard);
    }
}
