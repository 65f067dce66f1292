/*
 * A behaviour with only an empty constructor, adding nothing to its base.
 */
using UnityEngine;

public class SpawnRandom_Var : BaseMonoBehaviour
{
	public SpawnRandom_Var()
	{
		
	}
}
