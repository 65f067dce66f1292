using UnityEngine;

/// <summary>
/// Places a rider's model in the slot that Slot names, shared by every rider slot.
/// </summary>
public class RiderSlot : MonoBehaviour
{
	public static Transform Slot;

	/// <summary>
	/// Loads the rider's model from its art path and puts it in the slot.
	/// </summary>
	public void SetupRider(string riderId)
	{
		CharacterDefinition rider = DashApplication.gameData.Riders[riderId];
		GameObject model = (GameObject)Instantiate(Resources.Load(CharacterLoader.GetCharPath(rider, CharacterLoader.Direction.Down)));
		model.transform.parent = Slot;
	}
}
