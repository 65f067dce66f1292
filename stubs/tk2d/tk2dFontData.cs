// Stand-in for 2D Toolkit's tk2dFontData: a font asset, known by its name.
using UnityEngine;

public class tk2dFontData : MonoBehaviour
{
}
