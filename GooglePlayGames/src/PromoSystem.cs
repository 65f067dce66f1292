using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class PromoSystem : SingletonManager<PromoSystem>
{
	private const string PROMO_FILE = "promo_data";
	private const string FLAG_KEY = "PromoSystem.flag.";
	
	/// <summary>
	/// Both tables map a type name to a class, so promos and filters can be built from the name
	/// string.
	/// </summary>
	private Dictionary<string, Type> promoTypes;
	private Dictionary<string, Type> filterTypes;
	private List<Promo> promos;
	private string currentPlacement;	
		
	/// <summary>
	/// The screen the player is on; promos are evaluated again for each new one.
	/// </summary>
	public string CurrentPlacement
	{
		get { return currentPlacement; }
		set
		{
			currentPlacement = value;
			EvaluatePromos();
		}
	}
	
	public void EvaluateForPlacement(string placement)
	{
		CurrentPlacement = placement;
	}
	
	/// <summary>
	/// Raises the flag now, kept in PlayerPrefs so that its cooldown outlasts the session, and
	/// evaluates the promos again.
	/// </summary>
	public void SetPromoFlag(string flag)
	{
		PlayerPrefs.SetString(FLAG_KEY + flag, DateTime.UtcNow.Ticks.ToString());
		EvaluatePromos();
	}

	/// <summary>
	/// When the flag was last raised, if ever.
	/// </summary>
	public bool TryGetPromoFlagTime(string flag, out DateTime raised)
	{
		raised = DateTime.MinValue;
		if (!PlayerPrefs.HasKey(FLAG_KEY + flag))
		{
			return false;
		}
		raised = new DateTime(long.Parse(PlayerPrefs.GetString(FLAG_KEY + flag)), DateTimeKind.Utc);
		return true;
	}

	/// <summary>
	/// The filter of the type that the JSON names, read from it.
	/// </summary>
	public PromoFilter CreateFilter(JsonData jsonData)
	{
		PromoFilter filter = (PromoFilter)Activator.CreateInstance(filterTypes[(string)jsonData["type"]]);
		filter.Initialize(jsonData);
		return filter;
	}
	
	/// <summary>
	/// Builds the promos of the promo data, each of the class its type names.
	/// </summary>
	protected override void Start()
	{
		base.Start();
		RegisterFilterTypes();
		RegisterPromoTypes();

		promos = new List<Promo>();
		JsonData data = JsonMapper.ToObject(Resources.Load<TextAsset>(PROMO_FILE).text);
		foreach (JsonData promoData in data["promos"])
		{
			Promo promo = (Promo)Activator.CreateInstance(promoTypes[(string)promoData["type"]]);
			promo.Initialize(promoData);
			promos.Add(promo);
		}
	}
		
	/// <summary>
	/// Filter names must be registered before any promo that uses them is created.
	/// </summary>
	private void RegisterFilterTypes()
	{
		filterTypes = new Dictionary<string, Type>();
		foreach (Type type in typeof(PromoFilter).Assembly.GetTypes())
		{
			PromoFilterType filterType = (PromoFilterType)Attribute.GetCustomAttribute(type, typeof(PromoFilterType));
			if (filterType != null)
			{
				filterTypes.Add(filterType.FilterTypeName, type);
			}
		}
	}
		
	private void RegisterPromoTypes()
	{
		promoTypes = new Dictionary<string, Type>();
		foreach (Type type in typeof(Promo).Assembly.GetTypes())
		{
			PromoType promoType = (PromoType)Attribute.GetCustomAttribute(type, typeof(PromoType));
			if (promoType != null)
			{
				promoTypes.Add(promoType.PromoTypeName, type);
			}
		}
	}
		
	private void EvaluatePromos()
	{
		foreach (Promo promo in promos)
		{
			promo.Evaluate();
		}
	}
}
