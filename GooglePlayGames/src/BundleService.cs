using UnityEngine;

/// <summary>
/// The asset bundles the game has downloaded, under Bundles in the persistent data folder, by
/// name; null for a bundle not downloaded.
/// </summary>
public class BundleService
{
	public static readonly BundleService Instance = new BundleService();

	public AssetBundle Get(string bundleName)
	{
		return new WWW("file://" + Application.persistentDataPath + "/Bundles/" + bundleName + ".unity3d").assetBundle;
	}
}
