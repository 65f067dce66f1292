using UnityEngine;

public class LauncherConfig : BaseMonoBehaviour 
{
	/// <summary>
	/// Listeners must use this exact value.
	/// </summary>
	public const string LAUNCHER_ENTERED = "launcherEnterd";

	public float jumpHeight;

	public void Start() {
	}

	public void OnTriggerEnter(Collider col) {
	}
}
