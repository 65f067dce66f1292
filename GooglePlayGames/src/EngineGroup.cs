/// <summary>
/// The groups of game engines an event can be played in; ENGINE_GROUP_FILE_NOT_FOUND is the
/// result when an engine has no group file.
/// </summary>
public static class EngineGroup
{
	public const string ENGINE_GROUP_FILE_NOT_FOUND = "engine_group_file_not_found";
}
