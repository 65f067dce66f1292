using UnityEngine;

/// <summary>
/// A prize slot of the special-event widgets: an icon with a description text.
/// </summary>
public class IconAndTextDescWidget : MonoBehaviour
{
}
