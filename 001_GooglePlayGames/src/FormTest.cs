using UnityEngine;

public class FormTest : MonoBehaviour
{
    private int index;

    /// <summary>
    /// Unity builds MonoBehaviours itself, so keep setup out of this constructor.
    /// </summary>
    public FormTest()
    {
    }

    void OnGUI()
    {
    }
}
