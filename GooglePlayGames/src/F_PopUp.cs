using UnityEngine;

/// <summary>
/// Marks a popup object kept in the state manager's popup history.
/// </summary>
public class F_PopUp : MonoBehaviour
{
}
