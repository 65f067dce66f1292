using System;

/// <summary>
/// The definitions version the server holds for the player. The server is not reached from this
/// build, so the version check finishes at once.
/// </summary>
public class UserDefinitionService
{
	public static readonly UserDefinitionService Instance = new UserDefinitionService();

	public void GetMajorVersion(Action onLoaded)
	{
		onLoaded();
	}
}
