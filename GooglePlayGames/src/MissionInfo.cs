/// <summary>
/// Builds mission ids.
/// </summary>
public static class MissionInfo
{
	/// <summary>
	/// The id of the character's mission with that comic number, e.g. "Billy_2".
	/// </summary>
	public static string GenerateID(string character, string comicNumber)
	{
		return character + "_" + comicNumber;
	}
}
