using System.Collections.Generic;

/// <summary>
/// What a clear and compensate migration gives back, by kind ("coin", "crystal"); empty until a
/// migration fills it.
/// </summary>
public class ClearAndCompensateManager
{
	public static readonly ClearAndCompensateManager Instance = new ClearAndCompensateManager();

	public Dictionary<string, int> dlcAssets = new Dictionary<string, int>();
}
