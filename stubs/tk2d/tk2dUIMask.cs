// Stand-in for 2D Toolkit's tk2dUIMask: keeps its height, masks nothing.
using UnityEngine;

public class tk2dUIMask : MonoBehaviour
{
	public int HeightInPixels { get; set; }
}
