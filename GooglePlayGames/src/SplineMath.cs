using UnityEngine;

public class SplineMath : BaseMonoBehaviour
{
    /// <summary>
    /// Unity creates MonoBehaviours itself, so setup belongs in Awake or Start.
    /// </summary>
    public SplineMath()
    {
    }

}
