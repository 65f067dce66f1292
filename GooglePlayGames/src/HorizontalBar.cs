using UnityEngine;

/// <summary>
/// A horizontal bar widget; closing screens does not invalidate it.
/// </summary>
public class HorizontalBar : MonoBehaviour
{
}
