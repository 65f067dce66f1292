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
}
