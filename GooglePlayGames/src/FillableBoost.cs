using UnityEngine;

/// <summary>
/// A racer's boost meter: how full it is, from 0 to 1, and the number of hits that fill it.
/// </summary>
public class FillableBoost : BaseMonoBehaviour
{
	public int BOOST_HITS;
	public float FactorFilled;
}
