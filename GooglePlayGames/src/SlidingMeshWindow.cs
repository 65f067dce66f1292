/* Sliding window is a pattern of reusing a set number of objects.
 * It is used for improved performance on multiplatform.
 * Used to control objects with meshrenderers,
 * required for some environments in cutscenes
 * */

using UnityEngine;
using System.Collections.Generic;

public class SlidingMeshWindow : SlidingWindow 
{
	//specifically handles mesh renderers
	private Dictionary<GameObject, MeshRenderer[]> mrs;
	
	/// <summary>
	/// Replaces the base setup; renderers are stored per pooled object, so each object keeps its
	/// own array.
	/// </summary>
	protected override void setup() 
	{
		mrs = new Dictionary<GameObject, MeshRenderer[]>();
		foreach( GameObject o in objects )
		{
			mrs[o] = o.GetComponentsInChildren<MeshRenderer>( true );
		}
	}
	
}
