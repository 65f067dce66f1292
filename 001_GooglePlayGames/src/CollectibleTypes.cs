/// <summary>
/// The kind of pickup a Collectible is.
/// </summary>
public enum CollectibleTypes
{
}
