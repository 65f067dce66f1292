using System.Collections;
using UnityEngine;

/// <summary>
/// The mystery box popup's opening: the currency of the boxes it opens, its item granted and
/// dropping out with its icon, the box shown for boxDisplayTime before the popup moves on, and
/// the close one frame later.
/// </summary>
public partial class PopupGoMysteryBox
{
	private StoreConstants.Currency currency;

	private MysteryBoxManager.MysteryBoxItem item;

	/// <summary>
	/// Grants the box's item by its reward type.
	/// </summary>
	private void GrantItem()
	{
		switch (item.reward)
		{
		case MysteryBoxManager.RewardType.Coins: GrantCoins(item.amount); break;
		case MysteryBoxManager.RewardType.LifeCrystals: GrantLifeCrystals(item.amount); break;
		case MysteryBoxManager.RewardType.RiderPart: GrantRiderParts(item.amount); break;
		case MysteryBoxManager.RewardType.Costume: GrantCostume(item.param, item.costume); break;
		case MysteryBoxManager.RewardType.Ability: GrantAbility(item.param, item.amount); break;
		case MysteryBoxManager.RewardType.Glider: GrantGlider(item.param); break;
		case MysteryBoxManager.RewardType.Energy: GrantEnergy(item.amount); break;
		}
	}

	/// <summary>
	/// Shows the reward's icon, from REWARDS_PATH, with the box's contents.
	/// </summary>
	private IEnumerator DroppingHandler(string iconName)
	{
		contentIcon.texture = Resources.Load<Texture2D>(REWARDS_PATH + iconName);
		boxContents.SetActive(true);
		yield break;
	}

	private IEnumerator DropBoxHandler()
	{
		GrantItem();
		yield return new WaitForSeconds(boxDisplayTime);
		opening = false;
		ExitPanel(new string[] { OPEN_BOX });
	}

	private IEnumerator WaitAFrameThenClose(bool poppingUp)
	{
		yield return null;
		GuiManager.ClosePopUp(closePopupParms, false);
	}

	private void DestroyStuff(GameObject stuff)
	{
		Destroy(stuff);
	}
}
