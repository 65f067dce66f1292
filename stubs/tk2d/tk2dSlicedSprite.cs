// Stand-in for 2D Toolkit's tk2dSlicedSprite: a nine-sliced sprite that keeps its size, draws nothing.
using UnityEngine;

public class tk2dSlicedSprite : tk2dBaseSprite
{
	public Vector2 dimensions;
}
