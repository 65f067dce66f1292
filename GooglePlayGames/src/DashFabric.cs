using UnityEngine;

/// <summary>
/// The fonts of the game's panels, assigned by the scene: centred titles and descriptions.
/// </summary>
public static class DashFabric
{
	public static Font fontCtr;
	public static Font fontDescription;
}
