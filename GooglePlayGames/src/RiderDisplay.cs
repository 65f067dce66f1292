using System;
using UnityEngine;

/// <summary>
/// One rider of a team display. A click on it calls back with the rider's id: the owned callback
/// for a rider the player owns, otherwise the unowned one, or on the rent tab, where a rental is
/// paid with an ad, the ad-not-ready one while no ad is ready.
/// </summary>
public class RiderDisplay : MonoBehaviour
{
	[SerializeField] private F_Button button;

	private string riderId;
	private bool isRentTab;
	private Action<string> ownedOnClick;
	private Action<string> unownedOnClick;
	private Action<string> adNotReadyOnClick;

	public void Init(string riderId, Action<string> ownedOnClick, Action<string> unownedOnClick, Action<string> adNotReadyOnClick)
	{
		this.riderId = riderId;
		this.ownedOnClick = ownedOnClick;
		this.unownedOnClick = unownedOnClick;
		this.adNotReadyOnClick = adNotReadyOnClick;
		button.OnClick = OnClick;
	}

	public void SwitchTabs(bool isRentTab)
	{
		this.isRentTab = isRentTab;
	}

	private void OnClick(F_Button clicked)
	{
		CharacterDefinition rider = DashApplication.gameData.Riders[riderId];
		bool owned = PlayerInfo.Instance.ownedCharactersArray[rider.characterId + DashApplication.gameData.Riders.Count] == PersistentDataManager.TRUE;
		Action<string> callback = owned ? ownedOnClick : (isRentTab && !AdManager.GetInstance().IsReady() ? adNotReadyOnClick : unownedOnClick);
		if (callback != null)
		{
			callback(riderId);
		}
	}

	/// <summary>
	/// Builds the rider's model under the anchor, with the glider's model under the rider, and
	/// hands the rider's model to onCreated.
	/// </summary>
	public static void SetupPlayerModel(GameObject anchor, GameObject riderPrefab, GameObject gliderPrefab, GameObject owner, Action<GameObject> onCreated)
	{
		GameObject rider = (GameObject)Instantiate(riderPrefab);
		rider.transform.parent = anchor.transform;
		GameObject glider = (GameObject)Instantiate(gliderPrefab);
		glider.transform.parent = rider.transform;
		onCreated(rider);
	}
}
