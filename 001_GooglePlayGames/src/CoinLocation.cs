/// <summary>
/// Where a coin spawner puts one coin.
/// </summary>
public struct CoinLocation
{
}
