using UnityEngine;

namespace Assets.Scripts.UI.Screen_Controllers
{
	/// <summary>
	/// The receipt screen shown after a coin package is bought: the package it shows, and the name
	/// of the event posted when it closes.
	/// </summary>
	public class GUIReceiptScreenController : MonoBehaviour
	{
		public const string RECEIPT_CLOSE = "receiptClose";

		public static string coinPurchase;
	}
}
