/// <summary>
/// How hot the hovercraft runs; NONE is the plain run.
/// </summary>
public enum HovercraftHeat
{
	NONE
}
