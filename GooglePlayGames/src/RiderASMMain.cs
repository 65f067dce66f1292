using System.Collections.Generic;

/// <summary>
/// The riders' names to show, by rider id; this build's data names none.
/// </summary>
public static class RiderASMMain
{
	public static Dictionary<string, string> mRiderNameMap = new Dictionary<string, string>();
}
