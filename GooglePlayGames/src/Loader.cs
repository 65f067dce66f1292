using UnityEngine;

/// <summary>
/// The loader a bundle test scene requires beside its managers; it does nothing of its own.
/// </summary>
public class Loader : MonoBehaviour
{
}
