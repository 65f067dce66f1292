/// <summary>
/// Small sums the game does on whole numbers.
/// </summary>
public static class MathUtils
{
	public static int Min(int a, int b, int c)
	{
		return System.Math.Min(a, System.Math.Min(b, c));
	}
}
