using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The coin spawner's layout: each form says where its coins go, and they are laid along the
/// spawner's spline from a start point, as far as the spline runs.
/// </summary>
public abstract partial class AbstractCoinSpawner
{
	/// <summary>
	/// Where this spawner's coins go.
	/// </summary>
	protected abstract CoinLocation[] GetCoinLocations();

	/// <summary>
	/// numberOfCoins coins spacing apart along the spline from start, coin i moved by offset(i)
	/// across (x) and above (y) the spline. The coins stop where the spline ends.
	/// </summary>
	protected CoinLocation[] LayAlongSpline(Vector3 start, float spacing, System.Func<int, Vector3> offset)
	{
		List<CoinLocation> locations = new List<CoinLocation>();
		Spline.Segment segment = new SplineHelper(start, spline).splineSegment;
		Vector3 along = segment.end.transform.position - segment.start.transform.position;
		Vector3 point = segment.start.transform.position + along.normalized * Mathf.Max(0f, Vector3.Dot(start - segment.start.transform.position, along.normalized));
		Node next = segment.end;
		try
		{
			for (int i = 0; i < numberOfCoins; i++)
			{
				float step = i == 0 ? 0f : spacing;
				while (step > (next.transform.position - point).magnitude)
				{
					step -= (next.transform.position - point).magnitude;
					point = next.transform.position;
					Node after = next.nodeIndex + 1 < spline.nodes.Count ? spline.nodes[next.nodeIndex + 1] : null;
					TestForRanOffOfSpline(after);
					next = after;
				}
				along = next.transform.position - point;
				point += along.normalized * step;
				Quaternion facing = Quaternion.LookRotation(next.transform.position - spline.nodes[next.nodeIndex - 1].transform.position, Vector3.up);
				locations.Add(new CoinLocation(point + facing * offset(i), facing));
			}
		}
		catch (RanOffOfSplineException)
		{
			// The spline has ended: the coins laid so far are all there is room for.
		}
		return locations.ToArray();
	}
}
