// Stand-in for Unity's UnityEngine.Random: a shared pseudo-random generator.
namespace UnityEngine
{
	public static class Random
	{
		private static readonly System.Random generator = new System.Random();

		/// min inclusive, max exclusive; min when max <= min.
		public static int Range(int min, int max)
		{
			return max > min ? generator.Next(min, max) : min;
		}

		/// Both ends inclusive.
		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		public static float value
		{
			get { return (float)generator.NextDouble(); }
		}

		/// A uniformly distributed point inside the unit ball.
		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 p = new Vector3(value * 2f - 1f, value * 2f - 1f, value * 2f - 1f);
					if (Vector3.Dot(p, p) <= 1f)
					{
						return p;
					}
				}
			}
		}
	}
}
