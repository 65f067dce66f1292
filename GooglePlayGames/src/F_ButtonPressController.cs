using UnityEngine;

namespace Assets.Scripts.UI.Input
{
	/// <summary>
	/// Press handling added to a button's object by the decorators that need it.
	/// </summary>
	public class F_ButtonPressController : MonoBehaviour
	{
	}
}
