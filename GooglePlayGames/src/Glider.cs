using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A glider as bundles and story rewards name it: its alias key and how many of its pieces the
/// player holds; it is complete at MAX_PIECE_INDEX, or at its own piece total for a DLC glider.
/// The game's gliders are kept in one list, which this build's data leaves empty.
/// </summary>
public class Glider : MonoBehaviour
{
	public const int MAX_PIECE_INDEX = 4;

	private static readonly List<Glider> all = new List<Glider>();

	public string aliasKey;
	public bool isDLC;
	public int pieceIndex;
	public int totalPieces;

	/// <summary>
	/// The glider's key, which is also its name, under the names the arena's rewards read.
	/// </summary>
	public string ItemId
	{
		get { return aliasKey; }
	}

	public string GliderName
	{
		get { return aliasKey; }
	}

	public static Glider[] GetAllGliders()
	{
		return all.ToArray();
	}

	public static Glider FindByKey(string aliasKey)
	{
		return all.Find(glider => glider.aliasKey == aliasKey);
	}

	/// <summary>
	/// Silences the glider, as a copy shown in a menu must be; no sound is played in this build.
	/// </summary>
	public void DisableSound()
	{
	}
}
