/// <summary>
/// The kind of obstacle whose art an ObstacleArtHook replaces.
/// </summary>
public enum ObstacleType
{
}
