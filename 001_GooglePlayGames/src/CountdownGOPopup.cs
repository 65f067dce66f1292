using UnityEngine;

/// <summary>
/// Shows the countdown sprites 1, 2, 3 and GO.
/// </summary>
public class CountdownGOPopup : PopUpGOAbstract, F_EventListener
{
	/// <summary>
	/// Static, so every instance shares it, and it keeps its value across scene loads until code
	/// resets it.
	/// </summary>
	public static bool Terminate = false;
	
	/// <summary>
	/// Three number sprites plus GO make 4 steps.
	/// </summary>
	private const int COUNTDOWN_MAX = 4;
	private const float POST_COUNTDOWN_WAIT = 0.2f;
	
	[SerializeField] private tk2dSprite countdown1;
	[SerializeField] private tk2dSprite countdown2;
	[SerializeField] private tk2dSprite countdown3;
	[SerializeField] private tk2dSprite countdownGO;
	
	private bool isResuming;
	
	public CountdownGOPopup()
	{
	}
	
	protected override void Start()
	{
	}
	
	protected override void OnDestroy()
	{
	}
	
	/// <summary>
	/// Unity calls this with true when the app is paused and false when it resumes.
	/// </summary>
	private void OnApplicationPause(bool isPaused)
	{
	}
	
	private void EnableProperCountdownSprite(int count)
	{
	}
}
