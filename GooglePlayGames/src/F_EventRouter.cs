/// <summary>
/// F_EventManager under the name some callers use.
/// </summary>
public class F_EventRouter : F_EventManager
{
}
