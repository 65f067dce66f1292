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
	{}
}

/// <summary>
/// Base for filters; subclasses read their settings in Initialize.
/// </summary>
public class PromoFilter
{
	public virtual void Initialize(JsonData jsonData)
	{}
}
