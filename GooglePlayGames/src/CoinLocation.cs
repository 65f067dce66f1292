using UnityEngine;

/// <summary>
/// Where a coin spawner puts one coin.
/// </summary>
public struct CoinLocation
{
	public Vector3 position;
	public Quaternion rotation;

	public CoinLocation(Vector3 position, Quaternion rotation)
	{
		this.position = position;
		this.rotation = rotation;
	}
}
