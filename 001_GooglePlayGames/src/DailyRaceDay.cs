/// <summary>
/// One day cell of the daily race, with its ribbon, check mark and background.
/// </summary>
public class DailyRaceDay : BaseMonoBehaviour
{
	private const string TODAY_STRING_ID = "ui_today";
	private const string TODAY_SPRITE_ID = "graphic_normalday_orange_bg";
	/// <summary>
	/// Day 5 has its own background, next to the normal-day one.
	/// </summary>
	private const string TODAY_5_SPRITE_ID = "graphic_day5_orange_bg";

	private const string WON_STRING_ID = "ui_won";
	private const string LOST_STRING_ID = "ui_lost";
	/// <summary>
	/// Each ribbon graphic is paired with WON_STRING_ID or LOST_STRING_ID above.
	/// </summary>
	private const string WON_RIBBON = "graphic_wonribbon";
	private const string LOST_RIBBON = "graphic_lostribbon";

	private const string CHECK_MARK_SPRITE_ID = "graphic_checkmark_small";
	private const string X_MARK_SPRITE_ID = "graphic_x_small";
	
	public TextMeshPlus dayText;
	public TextMeshPlus rewardText;
	public tk2dSprite ribbon;
	public LocalizableTextMeshPlus ribbonText;
	public tk2dSprite checkSprite;
	public tk2dSprite backgroundSprite;
	
	public DailyRaceDay()
	{
	}
	
	private void Awake()
	{
	}
	
	/// <summary>
	/// With reward defaulting to -1, callers can leave the reward out.
	/// </summary>
	public void Init(int dayNumber, int reward = -1)
	{
	}
	
	public void SetAsToday(bool day5)
	{
	}
	
	public void SetAsChallengeCompleted(bool challengeWon)
	{
	}
}
