using UnityEngine;

/// <summary>
/// Internal, so only code in the same assembly can reference this type.
/// </summary>
internal class ChangeCameraData : BaseMonoBehaviour
{

	public const string SWITCH_CAMERA_TO_DATA_CONTROLLED = "SWITCH_CAMERA_TO_DATA_CONTROLLED";

	public bool revertToDefault;
	public DashCamState newState;

	private void OnTriggerEnter(Collider _collider)
	{	
		if (!_collider.CompareTag(DashConstants.PLAYER))
			return;

		// The follow camera takes this region's state, or drops it to go back to its default.
		DashFollowCam.Instance.SetState(newState.Name, !revertToDefault);
		EventManager.Instance.PostEvent(SWITCH_CAMERA_TO_DATA_CONTROLLED, EventAction.FireAndForget, newState);
	}
}
