/// <summary>
/// The answer a pop-up exits with; its name is the first exit parameter.
/// </summary>
public enum ExitButtonResult
{
	OK,
	BACK,
	CANCEL
}
