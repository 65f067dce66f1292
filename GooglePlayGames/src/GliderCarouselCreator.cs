/// <summary>
/// Fills the glider carousel; isMoving is true while the carousel scrolls.
/// </summary>
public class GliderCarouselCreator : AbstractCarouselCreator
{
	public bool isMoving;
}
