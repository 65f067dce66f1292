/// <summary>
/// A world of the tracks menu: its id, whether it is listed, and its packs of level ids. Plain
/// fields, mapped from the carousel items asset by name.
/// </summary>
public class WorldInfo
{
	/// <summary>
	/// A pack of the world's levels; pack 0 is the world's own, the others are extra.
	/// </summary>
	public class PackInfo
	{
		public bool IsVisible;
		public string[] levelIds;
	}

	public string worldId;
	public bool IsVisible;
	public PackInfo[] packs;
}
