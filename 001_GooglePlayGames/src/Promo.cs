using System.Collections.Generic;
using LitJson;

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

	public virtual void Initialize(JsonData jsonData)
	{}
	
	public virtual void Activate()
	{}
	
	public virtual void Deactivate()
	{}
}
