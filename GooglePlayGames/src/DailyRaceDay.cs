/// <summary>
/// One day cell of the daily race strip. Awake hides the result ribbon and the tick. Init then
/// writes the day number and an optional reward. SetAsToday and SetAsChallengeCompleted restyle the
/// cell for today and for a race already run.
/// </summary>
public class DailyRaceDay : BaseMonoBehaviour
{
	private const string TODAY_STRING_ID = "ui_today";
	private const string TODAY_SPRITE_ID = "graphic_normalday_orange_bg";
	private const string TODAY_5_SPRITE_ID = "graphic_day5_orange_bg";

	private const string WON_STRING_ID = "ui_won";
	private const string LOST_STRING_ID = "ui_lost";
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
	
	/// <summary>
	/// A day starts neither run nor ticked.
	/// </summary>
	private void Awake()
	{
		base.Awake();
		ribbon.gameObject.SetActive(false);
		checkSprite.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// A negative reward, -1 by default, hides the reward text. Example: Init(3) shows "3" with no
	/// reward, while Init(3, 50) also shows "50".
	/// </summary>
	public void Init(int dayNumber, int reward = -1)
	{
		dayText.text = dayNumber.ToString();
		rewardText.gameObject.SetActive(reward >= 0);
		if (reward >= 0)
		{
			rewardText.text = reward.ToString();
		}
	}
	
	/// <summary>
	/// This overwrites the number written by Init, so it must be called after Init. The day5 flag
	/// chooses the larger background.
	/// </summary>
	public void SetAsToday(bool day5)
	{
		dayText.text = Localize.text(TODAY_STRING_ID);
		backgroundSprite.SetSprite(day5 ? TODAY_5_SPRITE_ID : TODAY_SPRITE_ID);
	}
	
	/// <summary>
	/// challengeWon picks all three visuals together: the won or lost ribbon, its localized label,
	/// and a tick or a cross.
	/// </summary>
	public void SetAsChallengeCompleted(bool challengeWon)
	{
		ribbon.gameObject.SetActive(true);
		ribbon.SetSprite(challengeWon ? WON_RIBBON : LOST_RIBBON);
		ribbonText.SetText(challengeWon ? WON_STRING_ID : LOST_STRING_ID);
		checkSprite.gameObject.SetActive(true);
		checkSprite.SetSprite(challengeWon ? CHECK_MARK_SPRITE_ID : X_MARK_SPRITE_ID);
	}
}
