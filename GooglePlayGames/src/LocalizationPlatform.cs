/*
 * Loads one text table per language from textAssets and localizes every tk2dTextMesh present at
 * Awake. Each table maps a key to a text and a font name; LocalizeText swaps a mesh's text, font
 * and scale when the current language has the key, and otherwise writes the given original back.
 * currentLanguage is static and shared by every caller; it starts from the saved setting and
 * NextLanguage cycles it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Cryptography;
public class LocalizationPlatform : MonoBehaviour {

	public struct LanguageValues
	{
		public string text;
		public string font;
	}
	
	/// <summary>
	/// Font name to font data, filled from fontAssets; every font named in a table must be here, or
	/// LocalizeText throws KeyNotFoundException.
	/// </summary>
	private static Dictionary<string, tk2dFontData> fontsByName;
	
	private const string LocalizationKey = "Localization_Language";
	
	/// <summary>
	/// Index into bibles, textAssets and sizeChange, which line up by language.
	/// </summary>
	private static int currentLanguage;
	public Dictionary<string, LanguageValues>[] bibles;
	public TextAsset[] textAssets;
	public tk2dFontData[] fontAssets;
	/// <summary>
	/// Uniform text scale for each language index.
	/// </summary>
	public float[] sizeChange;
    private List <string> availableLanguages;
	
	private List<F_LocalizationPanel> localizationPanels = new List<F_LocalizationPanel>();
	
	private static LocalizationPlatform self = null;
	
	void Awake()
	{
		self = this;
		currentLanguage = DataLibrary._Instance.gameSave.cse.localizationSave.currentLanguage;
		// A negative saved index falls back to language 0.
		if (currentLanguage < 0)
			currentLanguage = 0;
		
		// UpdateLanguages reads the tables, so it has to run after GenerateBibles.
		GenerateBibles();
		GenerateFontDictionary();
        UpdateLanguages();
		
		List <tk2dTextMesh> textMeshes = new List<tk2dTextMesh>(FindObjectsOfType(typeof(tk2dTextMesh)) as tk2dTextMesh[]);
		
		foreach (tk2dTextMesh textMesh in textMeshes)
		{
			tk2dTextMesh meshToLocalize = textMesh;
            LocalizeText(ref meshToLocalize);
		}
	}

    public static void NextLanguage()
    {
        // Wraps to 0 past the last table: with 3 tables, 2 becomes 0. Text already on screen is
        // not redone here.
        currentLanguage++;

        if (currentLanguage >= self.bibles.Length)
            currentLanguage = 0;
    }

	private void GenerateFontDictionary()
	{
		fontsByName = new Dictionary<string, tk2dFontData>();
		
		foreach (tk2dFontData fontData in fontAssets)
			fontsByName.Add(fontData.name, fontData);
	}
	
	private void GenerateBibles()
	{
		// currentLanguage is borrowed as the loop index and restored afterwards.
		int savedLanguage = currentLanguage;
		bibles = new Dictionary<string, LanguageValues>[textAssets.Length];
		for (int i = 0; i < textAssets.Length; ++i)
			bibles[i] = new Dictionary<string, LanguageValues>();
		
		currentLanguage = 0;
		
		foreach (TextAsset textBible in textAssets)
		{
			TextAsset bibleAsset = textBible;
			GenerateBible(ref bibleAsset, ref bibles[currentLanguage]);
			
			currentLanguage++;
		}
		
		currentLanguage = savedLanguage;
	}
	
	private void GenerateBible(ref TextAsset textBible, ref Dictionary<string, LanguageValues> bible)
	{
		// Each pipe-separated line needs at least three fields: the key first, the text third from
		// the end and the font second from the end, so "Play|Jouer|Hero|x" gives key Play, text
		// Jouer and font Hero.
		string[] lines = textBible.text.Split(new char[] {'\n'});
		
		bool skipNext = false;
		
		foreach (string line in lines)
		{
			// The line after every line that became an entry is skipped whatever it holds; lines
			// with fewer than three fields do not set the skip.
			if (skipNext)
			{
				skipNext = false;
				continue;
			}
			
			string[] splitLine = line.Split(new char[] {'|'});
			
			if (splitLine.Length < 3)
				continue;
			
			LanguageValues lValues = new LanguageValues();
			
			lValues.text = splitLine[splitLine.Length - 3];
			
			// Allow ~ to denote newline - to be replaced with \n
			lValues.font = splitLine[splitLine.Length - 2];
			
			string[] textLines = lValues.text.Split (new char[] {'~'});
			lValues.text = "";
			foreach (string textLine in textLines)
			{
				if (lValues.text.Length > 0)
					lValues.text += '\n';
				lValues.text += textLine;
			}
			
			// Skip the next entry as it is actually the same key-wise as the previous one
			skipNext = true;
			
			try
			{
				// Assigning through the indexer lets a later line replace an earlier entry with
				// the same key.
				bible[line.Split (new char[] {'|'})[0]] = lValues;
			}
			catch {}
		}
	}

	public static void AddLocalizationPanel(F_LocalizationPanel panel)
	{
		self.localizationPanels.Add(panel);
	}
	
	public static void ClearLocalizationPanels()
	{
		self.localizationPanels.Clear();
	}

    private void UpdateLanguages()
    {
        availableLanguages = new List<string>();
        for(int i =0; i < bibles.Length; i++)
        {
            // Every table must contain "Settings_RegionName", or this lookup throws
            // KeyNotFoundException.
            availableLanguages.Add(bibles[i]["Settings_RegionName"].text);
        }
    }
	
	public static void LocalizeText(ref tk2dTextMesh textMesh, string key, string original)
	{
		// Looks only in the current language's table; there is no fallback to another table.
		if (self.bibles[currentLanguage].ContainsKey(key))
		{
			textMesh.text = self.bibles[currentLanguage][key].text;
			textMesh.font = fontsByName[self.bibles[currentLanguage][key].font];
			
			textMesh.scale = new Vector3(self.sizeChange[currentLanguage], self.sizeChange[currentLanguage], self.sizeChange[currentLanguage]);
		}
		else
		{
			textMesh.text = original;
		}

		// Commit applies the change to the tk2d mesh in both branches.
		textMesh.Commit ();
	}
	
	public static void LocalizeText(ref tk2dTextMesh textMesh)
	{
		// The mesh's current text serves as both key and fallback, so an unknown key leaves the
		// text as it is.
		string key = textMesh.text;
		
		LocalizeText (ref textMesh, key, key);
	}
}
