/*
 * A singleton that holds the loading screen's objects. Its private helpers each switch one part on
 * or off: the screen itself, the loading text, the loading stars or the tips. Turning the tips on
 * also sets up their BaseScene and enters it. The fade timings, fade state and texture flags are
 * declared here but not read by the methods shown.
 */
using System.Collections.Generic;
using UnityEngine;
using Zenmetor.Localization;

public class DownloadScreen : SingletonManager<DownloadScreen>
{
	public const string DEACTIVED_DOWNLOADSCREEN = "eventDeactivatedDownloadString";

	public delegate void FadeCompleteCallback();

	private enum FadeState
	{
		Hidden,
		Showing,
		Shown,
		Hiding,
	}

	private float? _fadeInTime;
	private float? _fadeOutTime;

	[SerializeField]
	private GameObject loadingScreen;

	[SerializeField]
	private tk2dSprite loadingScreenSprite;

	[SerializeField]
	private Fade loadingScreenFade;

	[SerializeField]
	private GameObject loadingText;

	[SerializeField]
	private GameObject[] loadingStars;

	[SerializeField]
	private GameObject tipsObject;

	[SerializeField]
	private GameObject SplashScreen;

	private FadeState fadeState;

	private bool isTextureReloadNeeded;
	private bool isTextureUnloadNeeded;

	[HideInInspector]
	public bool fadeOutOverride;

	private List<tk2dSpriteCollectionData> atlasReferences;

	/// <summary>
	/// An empty override, so the base class's Start body does not run for this object.
	/// </summary>
	protected override void Start()
	{
	}
	
	private void ActivateLoadingText()
	{
		loadingText.SetActive(true);
	}
	
	private void DeactivateLoadingText()
	{
		loadingText.SetActive(false);
	}
	
	private void ActivateLoadingStars()
	{
		// Every star in the array is switched; an empty array does nothing.
		foreach(GameObject star in loadingStars)
			star.SetActive(true);
	}
	
	private void DeactivateLoadingStars()
	{
		foreach(GameObject star in loadingStars)
			star.SetActive(false);
	}
	
	private void ActivateTips()
	{
		tipsObject.SetActive(true);
		
		// tipsObject must carry a BaseScene, or the next line throws. Initialize runs before
		// EnterScene.
		BaseScene baseScene = tipsObject.GetComponent<BaseScene>();
		
		baseScene.Initialize();
		baseScene.EnterScene();
	}
	
	private void DeactivateTips()
	{
		tipsObject.SetActive(false);
	}
	
	private void ActivateLoadingScreen()
	{
		loadingScreen.SetActive(true);
	}
	
	private void DeactivateLoadingScreen()
	{
		loadingScreen.SetActive(false);
	}
}
