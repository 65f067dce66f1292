using UnityEngine;

/// <summary>
/// A mission of the manager T: its name, its data (with the flow prefab its stage shows) and the
/// prefab that carries its mission components.
/// </summary>
public class Mission<T>
{
	public string Name;
	public TutorialMissionData Data;

	/// <summary>
	/// The mission's prefab (its flow prefab) when it carries a TComponent, else null.
	/// </summary>
	public GameObject GetMissionPrefab<TComponent>() where TComponent : Component
	{
		GameObject prefab = Resources.Load(Data.flowPrefab) as GameObject;
		return prefab.GetComponent<TComponent>() != null ? prefab : null;
	}
}
