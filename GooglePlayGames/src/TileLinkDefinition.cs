/*
 * Maps a level and theme to an art tile path for one design tile. SetArtTile updates the first
 * entry whose two names both match, ignoring case, and adds nothing when none matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TileLinkDefinition : MonoBehaviour
{
	[System.Serializable]
	public class TileLinkEntry
	{
		public string levelName;
		public string themeName;
		public string tilePath;
	}

	public string designPatternTilePath;
	public List<TileLinkEntry> artTiles;
	
	public void SetArtTile(string levelName, string themeName, string tilePath)
	{
		for (int x = 0; x < artTiles.Count; x++)
		{
			if (artTiles[x].levelName.Equals(levelName, StringComparison.OrdinalIgnoreCase) && artTiles[x].themeName.Equals(themeName, StringComparison.OrdinalIgnoreCase)) 
			{
				artTiles[x].tilePath = tilePath;
				return;
			}
		}
	}
}
