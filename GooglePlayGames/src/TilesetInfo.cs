/*
 * Serializable settings for a tileset: its name, zones, forced start indices, fog colour and
 * density. SetTilesetName ignores an empty name and otherwise capitalises the first letter, so
 * "pier" gives "Pier".
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;

[System.Serializable]
public class TilesetInfo {
	public string tilesetName = null;
	public string tilesetNameCapitalized = null;
	public bool isDesignLevel = false;
	public List<Zone> zones = null;
	public List<int> forceStartIndices = null;
	public double fogR = 1.0f;
	public double fogG = 1.0f;
	public double fogB = 1.0f;
	public double fogDensity = 0.0f;

	public void SetTilesetName(string _tilesetName="") {
		if (_tilesetName != "") {
			tilesetName = _tilesetName;
			tilesetNameCapitalized = (char.ToUpper (_tilesetName [0]) + _tilesetName.Substring (1));
		}
	}

}
