/*
 * Builds one drum sector. Init stores a clone of the given definition, then one node is
 * instantiated under each placement object. Each node is set up from the definition's node at the
 * same index when one exists; the rest are added unset. The gate unlock effect is shown when this
 * object's name matches a node's gate asset path, the sector's first story is complete and that
 * node is not locked.
 */
using System.Collections.Generic;

using UnityEngine;

public class WorldDrumSector : MonoBehaviour
{	
	[SerializeField]
	private List<GameObject> nodePlacementObjects;

	public List<WorldDrumNode> nodes = new List<WorldDrumNode>();
	
	public SectorDefinition sectorDef;

	public WorldDrumEnvironmentDefinition environmentDef;
	
	[SerializeField]
	private GameObject gateArtObject;
	[SerializeField]
	private GameObject gateUnlockFxObject;
	
	public void Init(SectorDefinition sectorDef, MapNodeTemplate template)
	{
		this.sectorDef = (SectorDefinition)sectorDef.Clone();
		SpawnMapNodes(template);
	}
	
	// Spawn MapNodes
	private void SpawnMapNodes(MapNodeTemplate template)
	{
		for(int i = 0; i < nodePlacementObjects.Count; i++)
		{
			GameObject go = Instantiate(template.gameObject) as GameObject;
							
			go.transform.parent = nodePlacementObjects[i].transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			
			WorldDrumNode node = go.GetComponent<WorldDrumNode>();
			nodes.Add(node);
			if(sectorDef != null && sectorDef.nodeDefs != null && i < sectorDef.nodeDefs.Length)
			{
				node.Setup(sectorDef.nodeDefs[i]);
				go.GetComponent<MapNodeTemplate>().Init(sectorDef.nodeDefs[i], gateArtObject, gateUnlockFxObject);
				MapNodeService.Instance.DefGetSaveData(sectorDef.nodeDefs[i]);
			}

			// This scan runs once per placement object, across every node of every sector, so the
			// last match decides the effect's state.
			foreach(SectorDefinition definition in WorldDrumDefinitionManager.Instance.sectorDefinitionArray)
			{
				foreach(MapNodeDefinition nodeDef in definition.nodeDefs)
				{
					if(gameObject.name == nodeDef.gateAssetPath && this.sectorDef.isFirstStoryComplete)
					{
						gateUnlockFxObject.SetActive(nodeDef.status != WorldDrumNode.LOCKED);
					}
				}
			}
		}
	}
}
