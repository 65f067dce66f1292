using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Base promo; subclasses override Initialize to read their own settings and Activate or Deactivate
/// to apply them.
/// </summary>
public class Promo
{
	private string promoId;
	private List<string> promoFlags;
	private List<PromoFilter> promoFilters;
	private bool isActive;

	/// <summary>
	/// Reads the promo's id, the flags it raises when it shows (optional) and its filters, each
	/// made by PromoSystem from its type name.
	/// </summary>
	public virtual void Initialize(JsonData jsonData)
	{
		promoId = (string)jsonData["id"];
		promoFlags = new List<string>();
		if (jsonData.ContainsKey("flags"))
		{
			foreach (JsonData flag in jsonData["flags"])
			{
				promoFlags.Add((string)flag);
			}
		}
		promoFilters = new List<PromoFilter>();
		foreach (JsonData filter in jsonData["filters"])
		{
			promoFilters.Add(PromoSystem.Instance.CreateFilter(filter));
		}
	}

	/// <summary>
	/// Shows the promo when every filter passes, and takes it down when one no longer does.
	/// </summary>
	public void Evaluate()
	{
		bool passes = promoFilters.TrueForAll(filter => filter.Passes());
		if (passes && !isActive)
		{
			Activate();
		}
		else if (!passes && isActive)
		{
			Deactivate();
		}
	}
	
	/// <summary>
	/// Subclasses apply the promo, then call this, which marks it shown and raises its flags.
	/// </summary>
	public virtual void Activate()
	{
		isActive = true;
		Debug.Log("Promo: " + promoId + " shown");
		foreach (string flag in promoFlags)
		{
			PromoSystem.Instance.SetPromoFlag(flag);
		}
	}
	
	public virtual void Deactivate()
	{
		isActive = false;
	}
}
