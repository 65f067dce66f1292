/// <summary>
/// The kinds of in-game notification; the code names none of them yet.
/// </summary>
public enum NotificationType
{
}
