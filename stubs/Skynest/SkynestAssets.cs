// Stand-in for the Skynest SDK's asset download service: only its error codes, which the game's callbacks take.
public static class SkynestAssets
{
	public enum ErrorCode
	{
		NO_RESPONSE
	}
}
