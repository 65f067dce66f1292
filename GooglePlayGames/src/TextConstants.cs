/// <summary>
/// Texts shown as they are.
/// </summary>
public static class TextConstants
{
	public const string Empty = "";
}
