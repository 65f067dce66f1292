using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Deal prompt built on the simple yes/no pop-up, showing either a character or a glider entry.
/// </summary>
public class DealsGOPopup : PopUpGO_SimpleYesNo
{
	[SerializeField] private TextMeshPlus dealText;
	[SerializeField] private F_Button shopButton;
	
	[SerializeField] private GameObject characterRoot;
	[SerializeField] private tk2dSprite characterIcon;
	
	[SerializeField] private GameObject gliderRoot;
	[SerializeField] private tk2dSprite gliderIcon;
	
	/// <summary>
	/// Static, so one dictionary serves all instances for the whole app session.
	/// </summary>
	private static Dictionary<string, int> dealPriceMultiplier;

	public DealsGOPopup()
	{
	}

	public override void CreatePopUpWindow(params object[] parameters)
	{
	}
	
	private void DeactivateEntries()
	{
	}

	private void InitCharacterDeal(string characterId)
	{
	}
	
	private void InitGliderDeal(string gliderId)
	{
	}
}
