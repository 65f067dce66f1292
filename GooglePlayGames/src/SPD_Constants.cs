using UnityEngine;

/// <summary>
/// Shared colours of the menus' value texts: green for what the player has, yellow for what is on
/// offer.
/// </summary>
public static class SPD_Constants
{
	public static readonly Color GREENVALUECOLOUR = Color.green;
	public static readonly Color YELLOWVALUECOLOUR = Color.yellow;
}
