/// <summary>
/// The character select scene; it is told whether the player comes back to it from a popup
/// opened during play.
/// </summary>
public static class FathomCharacterSelectScene
{
	public static bool IsReturningFromPopUpViewDuringOnPlay;
}
