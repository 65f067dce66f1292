using UnityEngine;

/// <summary>
/// The tutorial pointers the screens share, assigned by the scene: storyPointer points at the
/// next story node.
/// </summary>
public class CommonPointers
{
	public GameObject storyPointer;
}
