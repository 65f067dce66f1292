/*
 * Holds an array of materials assigned to the component, with no behaviour.
 */
using UnityEngine;

public class MaterialList : BaseMonoBehaviour
{
	public Material[] Materials;
}
