/// <summary>
/// The sound effects Audio plays.
/// </summary>
public enum SfxEnum
{
	playerHitByEnemy,
	CLICK_BUTTON
}
