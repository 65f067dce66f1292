// Stand-in for 2D Toolkit's tk2dTextMesh: keeps its text, font, scale and colour, draws nothing.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text { get; set; } = "";
	public tk2dFontData font;
	public Vector3 scale = Vector3.one;
	public Color color = Color.white;

	protected virtual void Awake()
	{
	}

	// Applies the changes made; nothing is built, as nothing is drawn.
	public void Commit()
	{
	}
}
