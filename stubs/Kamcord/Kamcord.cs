// Stand-in for Kamcord's gameplay video SDK: no video is ever recorded, so there is none to show.
using System.Collections.Generic;
using UnityEngine;

public static class Kamcord
{
	public static void ShowWithMetadata(Dictionary<string, object> metadata)
	{
		Debug.Log("Kamcord: no video available");
	}

	public static void SetVideoOverlayLogo(Texture2D logo, float x, float y)
	{
	}
}
