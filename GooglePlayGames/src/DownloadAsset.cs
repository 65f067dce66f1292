/*
 * A serializable record of one downloadable asset: directory, name, version and progress.
 */
using UnityEngine;

[System.Serializable]
public class DownloadAsset
{
	public string Directory;
	public string AssetName;
	public int Version;
	
	public float DownloadProgress;
}
