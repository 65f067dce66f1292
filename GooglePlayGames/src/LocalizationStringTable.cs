/*
 * Holds the UI strings for one language, deserialised with MiniJSON from the text that
 * spdash_uiLanguageAsset keeps per language code. Start claims the single static instance, loads
 * the current language when no font replacements exist yet, and reports success to GameManager.
 * LoadLanguage falls back to the default "en" when the requested language's text is empty and
 * sends LANGUAGE_CHANGED either way. Lookup is the static read path for other code.
 */
using System;
using System.Collections.Generic;
using MiniJSON;
using FullInspector;
using UnityEngine;

public class LocalizationStringTable : ILoadable {
	public const string LANGUAGE_CHANGED = "LanguageChanged";
	private const string DEFAULT_LANGUAGE = "en";
	private const string LOCFILE_FORMAT = "spdash_ui_{0}";
	private const string FONTDATA_ASSET = "fontdata";

	private string parameterPrefix;
	private string parameterSuffix;
	private string lookupPrefix;
	private string lookupSuffix;

	private LoadResponse loadResponse;
	private Dictionary<string, object> stringTable;
	private List<FontReplacementEntry> fontReplacements;
	private Dictionary<string, Dictionary<string, string>> materialReplacements;
	private string currentLanguage = DEFAULT_LANGUAGE;

	private static LocalizationStringTable instance = null;

	public void Start() {
		// A second Start, on any instance, throws, because the static slot is already taken.
		if (instance != null)
			throw new InstanceCollisionException(this.GetType().Name);
		instance = this;
		
		if (fontReplacements == null)
			LoadLanguage(currentLanguage);
		// Reported as complete and successful even when neither the requested language nor "en"
		// had text.
		SetLoadResponse(true, true, GetType().Name + ": " + currentLanguage);
	}

	public void LoadLanguage(string languageId) {
        parameterPrefix = Strings.parameterPrefix;
        parameterSuffix = Strings.parameterSuffix;
        lookupPrefix = Strings.lookupPrefix;
        lookupSuffix = Strings.lookupSuffix;

		// A language is used only when its text is non-empty; otherwise "en" is tried, and if that
		// is empty too, the previous table and language stay.
		if (spdash_uiLanguageAsset.Instance.stringTable[languageId].Length > 0) {
			currentLanguage = languageId;
			// The JSON top level must be an object; anything else leaves stringTable null through
			// the as cast.
			stringTable = Json.Deserialize(spdash_uiLanguageAsset.Instance.stringTable[languageId]) as Dictionary<string, object>;
		}
		else {
			if (spdash_uiLanguageAsset.Instance.stringTable[DEFAULT_LANGUAGE].Length > 0) {
				currentLanguage = DEFAULT_LANGUAGE;
				stringTable = Json.Deserialize(spdash_uiLanguageAsset.Instance.stringTable[DEFAULT_LANGUAGE]) as Dictionary<string, object>;
			}
		}

		// Sent even when no table was loaded.
		_EventManager.SendEvent(LANGUAGE_CHANGED, new EventParamsInfo());
	}

	/// <summary>
	/// The current language's string for key, or null when no table is loaded or it lacks key.
	/// </summary>
	public static string Lookup(string key) {
		object value;
		if (instance == null || instance.stringTable == null || !instance.stringTable.TryGetValue(key, out value))
			return null;
		// The cast throws InvalidCastException when the JSON value is not a string, such as a
		// number.
		return (string)value;
	}

	private void ParseFontData(string fontDataAsset) {
		// The path is fixed here, replacing whatever was passed in; the method returns without
		// change if that asset does not load.
		fontDataAsset = "Art/Fonts/fontdata";
		if (ResourceUtils.Load<TextAsset>(fontDataAsset) == null)
			return;
		
		EventParamsInfo epi = new EventParamsInfo();
		fontReplacements = new List<FontReplacementEntry>();
		
		string[] lines = (ResourceUtils.Load(fontDataAsset) as TextAsset).text.Split(new char[]{'\n'});
		epi.SetParams(0, fontReplacements.Count);
		
		foreach (string line in lines) {
			// Each line is a base font name, a base size, then triples of language code, font name
			// and size: "Title|32|fr|TitleFR|28" gives a replacement for code fr at size 28.
			string[] splitLine = line.Split(new char[]{'|'});
			FontReplacementEntry entry = new FontReplacementEntry();
			
			entry.baseFont = new ReplacementFont();
			entry.baseFont.fontName = splitLine[0];
			entry.baseFont.fontSize = Int32.Parse(splitLine[1]);
			entry.replacementFonts = new Dictionary<string, ReplacementFont>();
			
			for (int i = 2; i < splitLine.Length; i += 3) {
				// A blank language code skips its triple; Int32.Parse throws on a size that is not
				// a number.
				if (splitLine[i].Trim().Length > 0) {
					ReplacementFont replacementFont = new ReplacementFont();
					string languageCode = splitLine[i];
					
					replacementFont.fontName = splitLine[i + 1];
					replacementFont.fontSize = Int32.Parse(splitLine[i + 2]);
					
					entry.replacementFonts[languageCode] = replacementFont;
				}
			}
			
			fontReplacements.Add(entry);
		}
	}

	//	Sets loadresponse based on parameters. Assumes loadComplete == true implies success == true.
	public void SetLoadResponse(bool loadComplete, bool success = true, string message = "") {
		// A new LoadResponse is made on each call and handed to GameManager.LoadReady.
		loadResponse = new LoadResponse();
		loadResponse.IsComplete = loadComplete;
		loadResponse.WasSuccessful = success;
		loadResponse.ErrorMessage = message;
		GameManager.LoadReady(loadResponse);
	}

	private class ReplacementFont {
		public string fontName;
		public int fontSize;
	}

	private class FontReplacementEntry {
		public ReplacementFont baseFont;
		public Dictionary<string, ReplacementFont> replacementFonts;
	}
}
