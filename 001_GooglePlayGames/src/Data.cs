using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using UnityEngine;

/// <summary>
/// Game data as the race reads it: assets loaded from Resources and handed to a callback, lists
/// read from XML, and the values of the race in progress (InGame).
/// </summary>
public static class Data
{
	/// <summary>
	/// The values of the race in progress.
	/// </summary>
	public static class InGame
	{
		public static bool EnergyAvailable;
	}

	public static void Load(string name, Action<UnityEngine.Object> loaded)
	{
		loaded(Resources.Load(name));
	}

	/// <summary>
	/// Loads a text asset by its file path under Resources; the extension is dropped, as Resources
	/// names carry none.
	/// </summary>
	public static void LoadFromResources(string path, Action<TextAsset> loaded)
	{
		loaded(Resources.Load<TextAsset>(Path.ChangeExtension(path, null)));
	}

	/// <summary>
	/// Reads a list from XML: each element under the root is one item, and each element inside it
	/// sets the public field of that name (a list is written comma-separated). The root's
	/// attributes fogDensity, forceStartIndex and forceStartIndices (comma-separated) set those
	/// values where present, for example:
	/// &lt;ZoneList fogDensity="0.2"&gt;&lt;Zone&gt;&lt;zoneName&gt;Start&lt;/zoneName&gt;&lt;/Zone&gt;&lt;/ZoneList&gt;
	/// </summary>
	public static List<T> LoadListFromString<T>(string text, ref float fogDensity, ref int forceStartIndex, ref List<int> forceStartIndices) where T : new()
	{
		XElement root = XDocument.Parse(text).Root;
		if (root.Attribute("fogDensity") != null)
			fogDensity = (float)ReadValue(typeof(float), root.Attribute("fogDensity").Value);
		if (root.Attribute("forceStartIndex") != null)
			forceStartIndex = (int)ReadValue(typeof(int), root.Attribute("forceStartIndex").Value);
		if (root.Attribute("forceStartIndices") != null)
			forceStartIndices = (List<int>)ReadValue(typeof(List<int>), root.Attribute("forceStartIndices").Value);

		List<T> items = new List<T>();
		foreach (XElement element in root.Elements())
		{
			T item = new T();
			foreach (XElement field in element.Elements())
			{
				FieldInfo info = typeof(T).GetField(field.Name.LocalName);
				info.SetValue(item, ReadValue(info.FieldType, field.Value));
			}
			items.Add(item);
		}
		return items;
	}

	private static object ReadValue(Type type, string value)
	{
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
		{
			IList list = (IList)Activator.CreateInstance(type);
			foreach (string part in value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				list.Add(ReadValue(type.GetGenericArguments()[0], part.Trim()));
			return list;
		}
		if (type.IsEnum)
			return Enum.Parse(type, value);
		return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
	}
}
