/// <summary>
/// What a tutorial pointer keeps: POINTER_EVENT_NAME names the parameter carrying the event the
/// pointer answers.
/// </summary>
public class PointerSavedData
{
	public const string POINTER_EVENT_NAME = "pointerEventName";
}
