/// <summary>
/// The game's root objects as the world drum screens reach them: the drum, the player, the
/// tutorial state, the common tutorial pointers and the ad server.
/// </summary>
public static class Root
{
	public static readonly TutorialState TutorialState = new TutorialState();
	public static readonly CommonPointers CommonPointers = new CommonPointers();

	public static WorldDrum WorldDrum
	{
		get { return global::WorldDrum.Instance; }
	}

	public static PlayerInfo Player
	{
		get { return PlayerInfo.Instance; }
	}

	public static Server AdServer
	{
		get { return Server.Instance; }
	}
}
