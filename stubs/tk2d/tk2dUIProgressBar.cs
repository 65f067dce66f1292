// Stand-in for 2D Toolkit's tk2dUIProgressBar: keeps its value and the full bar's width, draws nothing.
using UnityEngine;

public class tk2dUIProgressBar : MonoBehaviour
{
	public float value;
	public float fullBarWidth;
}
