/*
 * Component that exposes one renderer for other code to assign.
 */
using UnityEngine;

public class WorldDrumNodeContainer : MonoBehaviour
{
	public Renderer meshRenderer;
}
