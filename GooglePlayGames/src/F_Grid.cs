using UnityEngine;

/// <summary>
/// Lays its children out on a grid.
/// </summary>
public class F_Grid : MonoBehaviour
{
}
