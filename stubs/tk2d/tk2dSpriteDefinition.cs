// Stand-in for 2D Toolkit's tk2dSpriteDefinition: one sprite of a collection, with its drawing order.
public class tk2dSpriteDefinition
{
	public int relativeDepth;
}
