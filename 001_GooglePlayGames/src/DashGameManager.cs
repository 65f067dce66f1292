using UnityEngine;

/// <summary>
/// The manager of a run's scene: it exists while that scene is loaded, and IsPlaying says whether
/// a run is being played.
/// </summary>
public class DashGameManager : BaseMonoBehaviour
{
	public static DashGameManager instance;

	public bool IsPlaying;

	protected override void Awake()
	{
		base.Awake();
		instance = this;
	}
}
