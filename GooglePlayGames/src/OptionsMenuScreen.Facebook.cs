using System.Collections;
using UnityEngine;

/// <summary>
/// The options screen's Facebook toggle after a login: one frame later it shows the session's
/// state.
/// </summary>
public partial class OptionsMenuScreen
{
	private IEnumerator DelayedLoginComplete(EventParamsInfo epi)
	{
		yield return null;
		faceBookConnection = FacebookController.Instance.IsSessionValid() ? DashEnums.Toggle.EnabledOn : DashEnums.Toggle.EnabledOff;
		facebookToggleDecorator.Toggle = faceBookConnection;
	}
}
