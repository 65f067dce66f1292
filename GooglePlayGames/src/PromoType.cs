/*
 * Attribute naming a Promo subclass's type; PromoSystem maps the data's type strings to classes by
 * it.
 */
using System;
using LitJson;
using UnityEngine;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public class PromoType : Attribute
{
	private string promoTypeName;

	public PromoType (string promoTypeName)
	{
		this.promoTypeName = promoTypeName;
	}

	public string PromoTypeName
	{
		get { return promoTypeName; }
	}
}
