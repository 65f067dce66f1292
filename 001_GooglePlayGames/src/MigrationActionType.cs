/// <summary>
/// What a migration action does: set a persistent variable to a value, or run a custom action.
/// </summary>
public enum MigrationActionType
{
	SetPersistentVariable,
	CustomAction
}
