using UnityEngine;

/// <summary>
/// A panel that LocalizationPlatform keeps in its list of localized panels.
/// </summary>
public class F_LocalizationPanel : MonoBehaviour
{
}
