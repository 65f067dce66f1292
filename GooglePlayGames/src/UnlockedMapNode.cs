/// <summary>
/// A map node being unlocked: the event sent when it is.
/// </summary>
public static class UnlockedMapNode
{
	public const string UNLOCKED_MAP_NODE = "unlockedMapNode";
}
