// Stand-in for 2D Toolkit's tk2dUIItem, a touchable UI element; the game only holds one.
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
}
