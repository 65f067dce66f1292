// Stand-in for Unity's UnityEngine.AnimationCurve: a Hermite spline through keyframes, clamped outside them.
using System;

namespace UnityEngine
{
	public class AnimationCurve
	{
		private readonly Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = (Keyframe[])(keys ?? new Keyframe[0]).Clone();
			Array.Sort(this.keys, (p, q) => p.time.CompareTo(q.time));
		}

		/// The curve's value at time. Before the first key and after the last it holds their
		/// values; an infinite tangent makes the segment a step. No keys give 0.
		public float Evaluate(float time)
		{
			int n = keys.Length;
			if (n == 0)
			{
				return 0f;
			}
			if (time <= keys[0].time)
			{
				return keys[0].value;
			}
			if (time >= keys[n - 1].time)
			{
				return keys[n - 1].value;
			}
			int i = 1;
			while (keys[i].time <= time)
			{
				i++;
			}
			Keyframe k0 = keys[i - 1];
			Keyframe k1 = keys[i];
			if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent))
			{
				return k0.value;
			}
			float dt = k1.time - k0.time;
			float s = (time - k0.time) / dt;
			float s2 = s * s;
			float s3 = s2 * s;
			return (2f * s3 - 3f * s2 + 1f) * k0.value
				+ (s3 - 2f * s2 + s) * dt * k0.outTangent
				+ (-2f * s3 + 3f * s2) * k1.value
				+ (s3 - s2) * dt * k1.inTangent;
		}
	}
}
