// Stand-in for 2D Toolkit's tk2dSprite: a sprite from a collection; keeps its state, draws nothing.
public class tk2dSprite : tk2dBaseSprite
{
}
