/*
 * Holds a spawn chance; its Start only runs the base class's Start.
 */
using UnityEngine;

public class StoryCollectable : BaseMonoBehaviour
{
	private const string RESOURCE_DIR = "storycollectables/";
	
	[SerializeField]
	private float spawnChancePercent;
	
	protected override void Start() {
		base.Start();
	}
}
