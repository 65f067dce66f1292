/// <summary>
/// What an enemy obstacle is.
/// </summary>
[System.Serializable]
public class ObstacleData
{
	/// <summary>
	/// One of ObstacleSystem's kinds.
	/// </summary>
	public string obstacleType;
}
