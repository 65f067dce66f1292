/// <summary>
/// The pool of coin objects shared by every coin spawner.
/// </summary>
public class GameObjectPool
{
}
