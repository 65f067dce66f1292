/*
 * Start reads checkpointDifficulty from the TileObject on the grandparent and activates the child
 * at that index, 0, 1 or 2. Without a parent, a grandparent or a TileObject, or with any other
 * value, no child is activated.
 */
using UnityEngine;

public class SpawnPick_Lane : BaseMonoBehaviour
{
	public SpawnPick_Lane()
	{
		
	}
	
	// Use this for initialization
	void Start () 
	{	
		if(transform.parent != null && transform.parent.parent != null
				&& transform.parent.parent.GetComponent<TileObject>() != null 
				&& transform.parent.parent.GetComponent<TileObject>().checkpointDifficulty == 0)
		{
			transform.GetChild(0).gameObject.active = true;
		}
		else if(transform.parent != null && transform.parent.parent != null
				&& transform.parent.parent.GetComponent<TileObject>() != null 
				&& transform.parent.parent.GetComponent<TileObject>().checkpointDifficulty == 1)
		{
			transform.GetChild((1)).gameObject.active = true;
		}
		else if(transform.parent != null && transform.parent.parent != null 
				&& transform.parent.parent.GetComponent<TileObject>() != null 
				&& transform.parent.parent.GetComponent<TileObject>().checkpointDifficulty == 2)
		{
			transform.GetChild((2)).gameObject.active = true;
		}
	}
}
