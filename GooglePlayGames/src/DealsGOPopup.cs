/*
 * Shows a single deal taken from the catalogue: the first character discount if there is one,
 * otherwise the first glider discount. The deal is shown with its icon and the percentage off. The
 * shop button opens the general shop and closes this window. The share of the price kept is stored
 * in a static dictionary, keyed by item id, that every instance uses.
 */
using System.Collections.Generic;
using UnityEngine;

public class DealsGOPopup : PopUpGO_SimpleYesNo
{
	[SerializeField] private TextMeshPlus dealText;
	[SerializeField] private F_Button shopButton;
	
	[SerializeField] private GameObject characterRoot;
	[SerializeField] private tk2dSprite characterIcon;
	
	[SerializeField] private GameObject gliderRoot;
	[SerializeField] private tk2dSprite gliderIcon;
	
	private static Dictionary<string, int> dealPriceMultiplier;

	public DealsGOPopup()
	{
	}

	/// <summary>
	/// Shows the catalogue's deal on a rider, or else on a glider, at the share of its price that
	/// the deal leaves (75 for 25% off). The shop button opens the shop.
	/// </summary>
	public override void CreatePopUpWindow(params object[] parameters)
	{
		// The dictionary is static and created only once, so entries stay between openings and a
		// key's value is overwritten each time its deal is shown.
		if (dealPriceMultiplier == null)
		{
			dealPriceMultiplier = new Dictionary<string, int>();
		}

		// Both entries are hidden first, so when the catalogue has no deal neither entry shows.
		DeactivateEntries();
		SetupButtons();
		shopButton.OnClick += delegate(F_Button button)
		{
			CurrencyController.SpawnGeneralShop();
			CloseYesNoPopUpWindow();
		};

		foreach (KeyValuePair<string, float> deal in PriceCatalogue.GetDealDiscounts("character"))
		{
			// Example: a discount of 0.25 stores RoundToInt(75) = 75, and InitCharacterDeal then
			// shows 100 - 75 = "25%".
			dealPriceMultiplier[deal.Key] = Mathf.RoundToInt((1f - deal.Value) * 100f);
			InitCharacterDeal(deal.Key);
			// Returning after the first entry shows only one deal, and gliders are looked at only
			// when no character deal exists.
			return;
		}
		foreach (KeyValuePair<string, float> deal in PriceCatalogue.GetDealDiscounts("glider"))
		{
			dealPriceMultiplier[deal.Key] = Mathf.RoundToInt((1f - deal.Value) * 100f);
			InitGliderDeal(deal.Key);
			return;
		}
	}
	
	private void DeactivateEntries()
	{
		characterRoot.SetActive(false);
		gliderRoot.SetActive(false);
	}

	private void InitCharacterDeal(string characterId)
	{
		characterRoot.SetActive(true);
		characterIcon.SetSprite(characterId);
		dealText.text = (100 - dealPriceMultiplier[characterId]) + "%";
	}
	
	private void InitGliderDeal(string gliderId)
	{
		gliderRoot.SetActive(true);
		gliderIcon.SetSprite(gliderId);
		dealText.text = (100 - dealPriceMultiplier[gliderId]) + "%";
	}
}
