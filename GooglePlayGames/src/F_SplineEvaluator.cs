/// <summary>
/// The kinds of curve an animation can follow between its keys.
/// </summary>
public static class F_SplineEvaluator
{
	public enum SplineType
	{
	}
}
