// Stand-in for NGUI's UIWidget: a drawn element's visibility flag; draws nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public bool visible = true;
}
