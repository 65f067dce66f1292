/// <summary>
/// The kind of pickup a Collectible is: a coin, or one of the crystals and power-ups that
/// Collectible announces under its own event.
/// </summary>
public enum CollectibleTypes
{
	Coin,
	WindCrystal,
	MissilePowerup,
	BolaPowerup,
	DefenderPowerup,
	LifeCrystal
}
