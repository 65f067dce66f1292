using System.Collections;
using UnityEngine;

/// <summary>
/// The mystery box popup's opening: the currency of the boxes it opens, the reward dropping out
/// with its icon, the box shown for boxDisplayTime before the popup moves on, and the close one
/// frame later.
/// </summary>
public partial class PopupGoMysteryBox
{
	private StoreConstants.Currency currency;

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
