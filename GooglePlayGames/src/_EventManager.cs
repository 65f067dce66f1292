/// <summary>
/// F_EventManager under the name some callers use.
/// </summary>
public class _EventManager : F_EventManager
{
}
