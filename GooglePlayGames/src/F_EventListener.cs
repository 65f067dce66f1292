/// <summary>
/// Marks a class that registers with the event bus, so its registrations can be removed together.
/// </summary>
public interface F_EventListener
{
}
