/// <summary>
/// What a missile does to a rider it hits; MissileDefinition holds one per missile.
/// </summary>
public enum MissileRiderEffect
{
}
