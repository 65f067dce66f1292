/// <summary>
/// A shield that can be broken: the event sent when it is.
/// </summary>
public static class DestroyableShield
{
	public const string DESTROYED_SHIELD = "destroyableShieldDestroyed";
}
