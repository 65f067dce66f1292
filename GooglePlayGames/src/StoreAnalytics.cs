using UnityEngine;

public class StoreAnalytics : MonoBehaviour {
	
	private enum StoreTypes
    {
        Currency,
        Upgrades,
		Bundles,
    }
	
	[SerializeField] StoreTypes storeType;
	private string upgrades = "Store|Upgrades";
	private string currency = "Store|Currency";
	//Bundles are checked against a list of item ID codes so, no need declare here.
	
	void OnEnable () {
		// This runs every time the store panel is enabled, not once. Bundles sends no view here.
		switch(storeType)
		{
			case StoreTypes.Currency: {
				GA.API.Views.SendView(currency);
			}	break;
			case StoreTypes.Upgrades: {
				GA.API.Views.SendView(upgrades);
			}	break;
			case StoreTypes.Bundles: {
			}	break;
		}
		
	}
}
