using UnityEngine;

/// <summary>
/// Fades a screen in and out.
/// </summary>
public class Fade : MonoBehaviour
{
}
