/// <summary>
/// A scene object that timed callbacks run their coroutines on.
/// </summary>
public class MonoUtils : SingletonManager<MonoUtils>
{
}
