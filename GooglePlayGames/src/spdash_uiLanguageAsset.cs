using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The UI string table as JSON text, keyed by language code. English is read from the
/// Resources text asset spdash_ui_en.
/// </summary>
public class spdash_uiLanguageAsset
{
	private static spdash_uiLanguageAsset instance;

	public Dictionary<string, string> stringTable = new Dictionary<string, string>();

	public static spdash_uiLanguageAsset Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new spdash_uiLanguageAsset();
				instance.stringTable["en"] = Resources.Load<TextAsset>("spdash_ui_en").text;
			}
			return instance;
		}
	}
}
