#define TEST_INSTANTIATION

using UnityEngine;

public class TestInstantiation : BaseMonoBehaviour 
{
	public GameObject		objectToSpawn;

#if TEST_INSTANTIATION

	private bool pressed = false;
	
	void Update () 
	{
	}

#endif

}
