using UnityEngine;

/// <summary>
/// Daily race screen showing one DailyRaceDay per day, rewards, check marks and a timer.
/// </summary>
public class DailyRaceGOPopup : PopUpGOAbstract, F_EventListener
{
	private const string NEXT_RACE_PROMPT = "ui_next_race";
	private const string DAILY_RACE_PROMPT = "ui_daily_race_prompt";
	
	/// <summary>
	/// These are the large variants of the marks; DailyRaceDay uses the small ones.
	/// </summary>
	private const string CHECK_MARK_SPRITE = "graphic_checkmark_large";
	private const string X_MARK_SPRITE = "graphic_x_large";
	private const string MYSTERY_BOX_SPRITE = "graphic_supermysterybox_large";
	
	[SerializeField] private LocalizableTextMeshPlus titleText;
	[SerializeField] private LocalizableTextMeshPlus titleTextDropShadow;
	[SerializeField] private F_Button closeButton;
	[SerializeField] private LocalizableTextMeshPlus prompt;
	[SerializeField] private LocalizableTextMeshPlus promptDropShadow;
	[SerializeField] private TextMeshPlus timerText;
	/// <summary>
	/// The lengths of these arrays come from the inspector, not from code.
	/// </summary>
	[SerializeField] private TextMeshPlus[] rewardText;
	[SerializeField] private tk2dSprite[] checkmarks;
	[SerializeField] private tk2dSprite firstPlaceReward;
	[SerializeField] private DailyRaceDay[] days;

	public DailyRaceGOPopup()
	{
	}
	
	public override void CreatePopUpWindow(params object[] parameters)
	{
	}

	private void OnCloseButton(F_Button button)
	{
	}
	
	// Use this for initialization
	protected override void Start()
	{
	}
	
	/// <summary>
	/// Unity calls this every frame while the popup is enabled.
	/// </summary>
	protected void Update()
	{
	}
	
	protected override void OnDestroy()
	{
	}
}
