/// <summary>
/// How the player went out of the race; the continue popup tags its purchase with it.
/// </summary>
public enum RaceDeathType
{
}
