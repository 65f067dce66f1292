/// <summary>
/// The Resources names of a tile's art and design halves.
/// </summary>
public class ArtDesignNamePair
{
	public string art;
	public string design;
}
