using UnityEngine;

/// <summary>
/// The panel a model is turned on by dragging.
/// </summary>
public class DragToRotatePanel : MonoBehaviour
{
}
