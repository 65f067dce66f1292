/*
 * Shows the arena leaderboard in two views: the player alone for the week, or every cached entry
 * globally. Two buttons switch the view, and the highlighted sprite follows the view shown.
 * PopulateLeaderboard builds both views and records the choice in showWeekly, so reopening the
 * popup shows the view last displayed. Close and dash both destroy the popup and differ only in
 * the flag they pass.
 */
using Prime31;
using UnityEngine;

public class ArenaScreen : PopUpGOAbstract
{
	private const float ENTRY_HEIGHT = 5.75f;

	// Serialized objects
	[SerializeField] private F_Button weeklyLeaderboardButton;
    [SerializeField] private F_Button globalLeaderboardButton;

    [SerializeField] private tk2dSprite weeklyLeaderboardButton_On;
    [SerializeField] private tk2dSprite globalLeaderboardButton_On;

    [SerializeField] private F_Button closeButton;
    [SerializeField] private F_Button dashButton;

	[SerializeField] private GameObject leaderboardContainer;

	[SerializeField] private LocalizableTextMeshPlus titleText;
	[SerializeField] private LocalizableTextMeshPlus titleTextDropShadow;

	// Layout
	[SerializeField] private GameObject backShadow;

	// UI Scroll View For the leaderboards
	[SerializeField] private tk2dUIScrollableArea scrollableArea;

    // Local variables
    private bool showWeekly = true;

    /// <summary>
    /// Opens on the weekly view.
    /// </summary>
    public override void CreatePopUpWindow(params object[] parameters)
    {
        base.CreatePopUpWindow(parameters);
        titleTextDropShadow.SetTerm(titleText.ReferenceValue);
        backShadow.SetActive(true);
        // showWeekly keeps its value between openings, so this picks the view last populated,
        // which is weekly the first time.
        if (showWeekly)
        {
            OnWeeklyLeaderboard(weeklyLeaderboardButton);
        }
        else
        {
            OnGlobalLeaderboard(globalLeaderboardButton);
        }
    }

    protected override void ExitPanel(string[] parameters)
    {
        base.ExitPanel(parameters);
    }

    private void Start()
    {
		// Start runs once per object, so listeners are added once and don't stack when the popup
		// opens again.
		AddButtonListeners();
    }

	private void AddButtonListeners()
    {
        weeklyLeaderboardButton.OnClick += OnWeeklyLeaderboard;
        globalLeaderboardButton.OnClick += OnGlobalLeaderboard;

        dashButton.OnClick += OnDashButton;
        closeButton.OnClick += OnCloseButton;
    }

    private void OnWeeklyLeaderboard(F_Button button)
    {
        weeklyLeaderboardButton_On.gameObject.SetActive(true);
        globalLeaderboardButton_On.gameObject.SetActive(false);

        PopulateLeaderboard(true);
    }

    private void OnGlobalLeaderboard(F_Button button)
    {
        weeklyLeaderboardButton_On.gameObject.SetActive(false);
        globalLeaderboardButton_On.gameObject.SetActive(true);

        PopulateLeaderboard(false);
    }

    /// <summary>
    /// The weekly view holds the player's own row; the global one a row an arena leaderboard
    /// entry, ENTRY_HEIGHT apart, from the top.
    /// </summary>
    private void PopulateLeaderboard(bool weekly)
    {
        showWeekly = weekly;
        // Unity's Destroy takes effect at the end of the frame, so the old rows still sit in the
        // container while the new rows are added.
        foreach (Transform row in leaderboardContainer.transform)
        {
            Destroy(row.gameObject);
        }

        // Weekly shows one row and global one row per entry; for example, 8 entries give rows at y
        // 0, -5.75, ... -40.25 and a content length of 46.
        int rows = weekly ? 1 : LeaderboardHandler.Entries.Count;
        for (int i = 0; i < rows; i++)
        {
            GameObject rowObject = new GameObject("player");
            rowObject.transform.parent = leaderboardContainer.transform;
            rowObject.transform.localPosition = new Vector3(0f, -i * ENTRY_HEIGHT, 0f);
            ArenaLeaderboardListItem item = rowObject.AddComponent<ArenaLeaderboardListItem>();
            if (weekly)
            {
                item.DisplayPlayer(UWS_Control.Instance.Player, true, true);
            }
            else
            {
                item.DisplayPlayer(LeaderboardHandler.Entries[i], false);
            }
        }
        scrollableArea.SetContentLength(rows * ENTRY_HEIGHT);
        scrollableArea.Reset();
    }

	private void OnCloseButton(F_Button button)
    {
        // Passing false here, and true for the dash button, is the only difference between the two
        // ways out.
        DestroyPopWindow(false);
    }

    private void OnDashButton(F_Button button)
    {
        DestroyPopWindow(true);
    }
}
