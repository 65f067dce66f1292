/// <summary>
/// What a migration action does: set a persistent variable to a value.
/// </summary>
public enum MigrationActionType
{
	SetPersistentVariable
}
