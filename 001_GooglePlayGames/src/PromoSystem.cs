using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class PromoSystem : SingletonManager<PromoSystem>
{
	private const string PROMO_FILE = "promo_data";
	
	/// <summary>
	/// Both tables map a type name to a class, so promos and filters can be built from the name
	/// string.
	/// </summary>
	private Dictionary<string, Type> promoTypes;
	private Dictionary<string, Type> filterTypes;
	private List<Promo> promos;
	private string currentPlacement;	
		
	public string CurrentPlacement
	{
		set{}
	}
	
	public void EvaluateForPlacement(string placement)
	{}
	
	public void SetPromoFlag(string flag)
	{}
	
	protected override void Start()
	{}
		
	/// <summary>
	/// Filter names must be registered before any promo that uses them is created.
	/// </summary>
	private void RegisterFilterTypes()
	{}
		
	private void RegisterPromoTypes()
	{}
		
	private void EvaluatePromos()
	{}
}
