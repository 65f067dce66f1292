/// <summary>
/// How a task ended.
/// </summary>
public enum TaskStatus
{
	COMPLETED
}
