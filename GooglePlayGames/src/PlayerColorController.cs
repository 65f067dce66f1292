/*
 * Collects the renderers under this object that have a material with a "_Color" property, once the
 * object enters a trigger carrying PlayerBaseColorTrigger. That trigger is kept in pbct.
 * gotRenderers makes the gathering happen only once per trigger entry or load finish. OnLoadFinish
 * empties the list first, so a replaced model is scanned afresh.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerColorController : BaseMonoBehaviour, F_EventListener
{	
	#region members
	private GameObject trigger;
	private bool gotRenderers = false;
	
	private List<Renderer> renderers;
	private PlayerBaseColorTrigger pbct;
	#endregion
	
	#region lifecycle events
	protected void Awake() 
	{
		renderers 	= new List<Renderer>();
		base.Awake();
	}
	
	protected void OnDestroy() 
	{
		base.OnDestroy();
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<PlayerBaseColorTrigger>())
		{
			gotRenderers = false;
			pbct = other.GetComponent<PlayerBaseColorTrigger>();			
			
			UpdateColour();
		}
	}
	#endregion
	
	#region system
	private void FindRenderersRecursive(Transform root, List<Renderer> rendererList)
	{
		Renderer renderer = root.GetComponent<Renderer>();
		
		if (renderer != null)
		{
			rendererList.Add(renderer);
		}
		
		for (int i = 0; i < root.childCount; ++i)
		{
			FindRenderersRecursive(root.GetChild(i), rendererList);
		}
	}

	private void OnLoadFinish(EventParamsInfo epi)
	{
		// The loaded model has renderers of its own: they are gathered again.
		renderers.Clear();
		gotRenderers = false;
		UpdateColour();
	}
	#endregion
	
	#region update
	private void UpdateColour()
	{
		// Until a trigger has been entered, pbct is null and nothing is gathered, even after
		// OnLoadFinish.
		if(!gotRenderers && pbct != null)
		{
			Renderer childRenderer = null;		
			List<Renderer> childRendererList = new List<Renderer>();

			FindRenderersRecursive(transform, childRendererList);
			
			for(int i = 0; i < childRendererList.Count; i++)
			{
				childRenderer = childRendererList[i];
				
			   	if (childRenderer == null)
			   	{
			     	continue;
			   	}
				
			    // A renderer is added once for each matching material, so one with two color
			    // materials appears twice in renderers.
			    foreach (Material material in childRenderer.materials)
			    {
			      	if(material.HasProperty("_Color"))
						renderers.Add(childRenderer);
			    }
			}
			gotRenderers = true;
		}
	}
	#endregion
}
