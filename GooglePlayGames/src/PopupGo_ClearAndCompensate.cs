using System.Collections.Generic;
using Zenmetor.Localization;
using UnityEngine;

/// <summary>
/// Shows the coin and crystal amounts from ClearAndCompensateManager's dlcAssets; OK only closes
/// it.
/// </summary>
public class PopupGo_ClearAndCompensate : PopUpGOAbstract
{
	//== Start == SPRITES === SPRITES === SPRITES === SPRITES === SPRITES === SPRITES =========
	[Header("Sprites")]
	[SerializeField]
	private TextMeshPlus coinsText;
	[SerializeField]
	private TextMeshPlus crystalsText;
	//== End ==== SPRITES === SPRITES === SPRITES === SPRITES === SPRITES === SPRITES =========

	//== Start == Buttons === Buttons === Buttons === Buttons === Buttons === Buttons ========
	[Header("Buttons")]
	[SerializeField]
	private F_Button okayButton;
	//== End ==== Buttons === Buttons === Buttons === Buttons === Buttons === Buttons ========

	public override void CreatePopUpWindow(params object[] parameters)
	{
		Dictionary<string, int> assets = ClearAndCompensateManager.Instance.dlcAssets;

		int coins;
		int crystal;

		// A missing key leaves the out value at 0, so the text reads "x 0".
		assets.TryGetValue("coin", out  coins);
		assets.TryGetValue("crystal", out  crystal);

		coinsText.text = "x " + coins;
		crystalsText.text = "x "+crystal;
		yy.Log(coins + " " + crystal);
	}

	protected override void ExitPanel(string[] parameters)
	{
		GuiManager.ClosePopUp(closePopupParms);
	}

	//== Start == CLICKS === CLICKS === CLICKS === CLICKS === CLICKS === CLICKS === ===========
	protected void OnAccept(F_Button button)
	{
		// Null is fine here because ExitPanel ignores its parameters.
		ExitPanel(null);
	}
	
	//== End ==== CLICKS === CLICKS === CLICKS === CLICKS === CLICKS === CLICKS === ===========

}
