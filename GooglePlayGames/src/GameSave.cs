using System;

/// <summary>
/// The game save held by DataLibrary.
/// </summary>
public class GameSave
{
	public readonly CseSave cse = new CseSave();

	/// <summary>
	/// The player's progress is the player's save.
	/// </summary>
	public PlayerInfo playerProgress
	{
		get { return PlayerInfo.Instance; }
	}

	/// <summary>
	/// The time left until the energy is full again, as minutes and seconds ("04:30"); 00:00 when
	/// it is full.
	/// </summary>
	public string timeToCompleteEnergy
	{
		get
		{
			EnergyManager energy = EnergyManager.Instance;
			TimeSpan left = TimeSpan.FromTicks(energy.EnergyRefillTime.Ticks * (energy.MaxEnergy - energy.CurrentEnergy)) - (DateTime.Now - energy.LastRefillTime);
			if (left < TimeSpan.Zero)
			{
				left = TimeSpan.Zero;
			}
			return string.Format("{0:00}:{1:00}", (int)left.TotalMinutes, left.Seconds);
		}
	}
}
