/// <summary>
/// A store bundle as its popup shows it: name, image and amount, whether it holds a mystery box
/// and is offered first, and the birds or team it brings. Plain fields, mapped from the carousel
/// items asset by name.
/// </summary>
public class BundleInfo
{
	public string id;
	public string image;
	public int quantity;
	public bool showOnFirst;
	public bool isMysteryBox;
	public string[] birdIds;
	public int[] birdAbilities;
	public string teamId;
}
