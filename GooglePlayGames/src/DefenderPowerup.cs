/// <summary>
/// The defender power-up's shield kinds, one per element.
/// </summary>
public class DefenderPowerup
{
	public const string TECH_SHIELD = "techShield";
	public const string EARTH_SHIELD = "earthShield";
	public const string FIRE_SHIELD = "fireShield";
	public const string WATER_SHIELD = "waterShield";
	public const string WIND_SHIELD = "windShield";
	public const string ELECTRIC_SHIELD = "electricShield";
	public const string DEATH_SHIELD = "deathShield";
}
