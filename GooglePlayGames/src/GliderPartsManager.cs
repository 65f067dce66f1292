/// <summary>
/// The glider parts: their icons, by part id. This build's data has no part icons.
/// </summary>
public class GliderPartsManager : SingletonManager<GliderPartsManager>
{
	public tk2dBaseSprite GetGliderIcon(string partId)
	{
		return null;
	}
}
