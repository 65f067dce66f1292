using System;
using LitJson;
using UnityEngine;

/// <summary>
/// AllowMultiple is false, so each filter class has at most one name.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public class PromoFilterType : Attribute
{
	private string filterTypeName;

	public PromoFilterType(string filterTypeName)
	{
		this.filterTypeName = filterTypeName;
	}

	public string FilterTypeName
	{
		get { return filterTypeName; }
	}
}

/// <summary>
/// Base for filters; subclasses read their settings in Initialize and say in Passes whether their
/// promo may show now.
/// </summary>
public class PromoFilter
{
	/// <summary>
	/// The base filter has no settings of its own.
	/// </summary>
	public virtual void Initialize(JsonData jsonData)
	{}

	/// <summary>
	/// The base filter lets every promo through.
	/// </summary>
	public virtual bool Passes()
	{
		return true;
	}
}
