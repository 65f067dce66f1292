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
		base.Start();
		Terminate = false;
		StartCoroutine(CountDown());
	}
	
	protected override void OnDestroy()
	{
		Terminate = true;
		F_EventManager.RemoveListener(this);
		base.OnDestroy();
	}
	
	/// <summary>
	/// Unity calls this with true when the app is paused and false when it resumes.
	/// </summary>
	private void OnApplicationPause(bool isPaused)
	{
		// Coming back, the count starts over.
		if (isPaused)
		{
			StopAllCoroutines();
			isResuming = true;
		}
		else if (isResuming)
		{
			isResuming = false;
			StartCoroutine(CountDown());
		}
	}

	/// <summary>
	/// 3, 2, 1 and GO a second each; then the window closes as OK, unless told to stop.
	/// </summary>
	private System.Collections.IEnumerator CountDown()
	{
		for (int count = COUNTDOWN_MAX; count > 0; count--)
		{
			if (Terminate)
				yield break;
			EnableProperCountdownSprite(count);
			yield return new WaitForSeconds(1f);
		}
		yield return new WaitForSeconds(POST_COUNTDOWN_WAIT);
		EnableProperCountdownSprite(0);
		if (!Terminate)
			YesButtonCallback();
	}
	
	/// <summary>
	/// Counts of 4 to 1 show 3, 2, 1 and GO; 0 shows none.
	/// </summary>
	private void EnableProperCountdownSprite(int count)
	{
		countdown3.gameObject.SetActive(count == 4);
		countdown2.gameObject.SetActive(count == 3);
		countdown1.gameObject.SetActive(count == 2);
		countdownGO.gameObject.SetActive(count == 1);
	}
}
