/// <summary>
/// Runs the power-ups a rider picks up on the track.
/// </summary>
public class PowerUpManager
{
	/// <summary>
	/// The kinds of power-up.
	/// </summary>
	public enum PowerUpType
	{
		NumPowerUps
	}
}
