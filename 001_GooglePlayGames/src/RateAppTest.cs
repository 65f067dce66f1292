using UnityEngine;

public class RateAppTest : BaseMonoBehaviour
{
    /// <summary>
    /// Unity builds MonoBehaviours itself, so setup belongs in Start.
    /// </summary>
    public RateAppTest()
    {
    }

    void Start()
    {
    }

    void OnGUI()
    {
    }
}
