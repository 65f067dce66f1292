#define TEST_INSTANTIATION

using UnityEngine;

public class TestInstantiation : BaseMonoBehaviour 
{
	public GameObject		objectToSpawn;

#if TEST_INSTANTIATION

	private bool pressed = false;
	
	void Update () 
	{
		// One object a press: a held button or touch spawns once, until it is let go.
		if (Input.GetMouseButton(0) || Input.touchCount > 0)
		{
			if (!pressed)
			{
				pressed = true;
				Instantiate(objectToSpawn, transform.position, transform.rotation);
			}
		}
		else
		{
			pressed = false;
		}
	}

#endif

}
