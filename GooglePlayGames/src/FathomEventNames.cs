/// <summary>
/// Names of the events the game's scripts send and listen for, grouped by area.
/// </summary>
public static class FathomEventNames
{
	/// <summary>
	/// Events sent during a race: pickups, obstacles and ramps.
	/// </summary>
	public static class GamePlayEvents
	{
		public const string COIN_QUANTITY_COLLECTED_IN_GAMEPLAY = "coinQuantityCollectedInGameplay";
		public const string COIN_VALUE_COLLECTED_IN_GAMEPLAY = "coinValueCollectedInGameplay";
		public const string WIND_CRYSTAL_COLLECTED = "windCrystalCollected";
		public const string MISSILE_POWERUP_COLLECTED = "missilePowerupCollected";
		public const string BOLA_POWERUP_COLLECTED = "bolaPowerupCollected";
		public const string DEFENDER_POWERUP_COLLECTED = "defenderPowerupCollected";
		public const string LIFE_CRYSTAL_COLLECTED_IN_GAMEPLAY = "lifeCrystalCollectedInGameplay";
		public const string LIFE_CRYSTAL_USED = "lifeCrystalUsed";
		public const string JUMPED_OBSTACLE = "jumpedObstacle";
		public const string DUCKED_OBSTACLE = "duckedObstacle";
		public const string OBSTACLE = "obstacle";
		public const string KILL_OBSTACLE = "killObstacle";
		public const string DEACTIVATE_COLLIDER = "deactivateCollider";
		public const string ENTER_RAMP = "enterRamp";
	}
}
