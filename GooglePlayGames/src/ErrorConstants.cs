/// <summary>
/// Localization keys of the messages shown while the player waits.
/// </summary>
public static class ErrorConstants
{
	public const string WAIT_LOADING = "error_wait_loading";
	public const string WAIT_NEXT = "error_wait_next";
}
