using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
[RequireComponent(typeof(TextMesh))]
public class TextMeshPlus : MonoBehaviour {
	private const string FONT_ASSET_FORMAT = "Fonts/{0}";

	private string _sourceText;
	private string modifiedText;
	private TextMesh textMesh;
	private char[] chars;
	private int lastIndex;

	public bool _forceUppercase;

	public bool clampMaxCharacters;
	private bool lastClampMaxCharacters;
	public int maxCharacters;

	public bool wordWrap;
	private bool lastWordWrap;
	public float wordWrapWidth;

	public bool clampHeight;
	private bool lastClampHeight;
	public float maxHeight;

	public bool modifyChildren;
	private List<TextMeshPlus> _children;

	private Dictionary<string, Font> loadedFonts;
	private Dictionary<string, Material> loadedFontMaterials;

	public Color color;
	public UIWidget widget;

	/// <summary>
	/// The text as set. Setting it shows it on the TextMesh, in upper case when _forceUppercase is
	/// set and cut to maxCharacters when clampMaxCharacters is set.
	/// </summary>
	public string text
	{
		// The getter returns the text as set, not the upper-cased or clamped form.
		get { return _sourceText; }
		set
		{
			_sourceText = value;
			// A null value throws here when _forceUppercase is set, and on the next line when
			// clampMaxCharacters is set.
			modifiedText = _forceUppercase ? value.ToUpper() : value;
			// Clamping comes after upper-casing: "hello" with maxCharacters 3 shows "HEL".
			if (clampMaxCharacters && modifiedText.Length > maxCharacters)
				modifiedText = modifiedText.Substring(0, maxCharacters);
			// The TextMesh is fetched on the first set and then cached.
			if (textMesh == null)
				textMesh = GetComponent<TextMesh>();
			if (textMesh != null)
				textMesh.text = modifiedText;
		}
	}

	public string Text
	{
		set { text = value; }
	}

	public string TextXSLT
	{
		set { text = value; }
	}

	/// <summary>
	/// The current language's string for term, or term itself when the table has none.
	/// </summary>
	public static string StaticLookupTerm(string term)
	{
		return Localize.text(term);
	}

	/// <summary>
	/// Shows the current language's string for term.
	/// </summary>
	public virtual void SetTerm(string term)
	{
		text = StaticLookupTerm(term);
	}

	public void SetLocalizedText(string term)
	{
		SetTerm(term);
	}
}
