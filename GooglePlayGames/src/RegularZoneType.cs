/// <summary>
/// The kind of a regular (non-bonus) track zone; each Zone carries one.
/// </summary>
public enum RegularZoneType
{
}
