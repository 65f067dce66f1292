using UnityEngine;
using Pathfinding.Serialization.JsonFx;

/// <summary>
/// Reference type: everything holding one event shares its amount fields.
/// </summary>
public class CollectionEvent {

	public float amount; //The starting amount added to the collection. This will get transformed by the collection modifiers for every listener
	public float adjusted_amount_after_all_modifiers; //the final amount after all Modifiers have been applied
	/// <summary>
	/// Defaults to false.
	/// </summary>
	public bool wasSplitterActive;
	
	public CollectionEvent(float _initial_amount) {
		amount = _initial_amount;
		adjusted_amount_after_all_modifiers = _initial_amount;
	}
}
