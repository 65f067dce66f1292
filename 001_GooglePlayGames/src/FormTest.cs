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
        int count = System.Enum.GetValues(typeof(PopupType)).Length;
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("<"))
        {
            index = (index + count - 1) % count;
        }
        GUILayout.Label(((PopupType)index).ToString());
        if (GUILayout.Button(">"))
        {
            index = (index + 1) % count;
        }
        GUILayout.EndHorizontal();
        if (GUILayout.Button("Open"))
        {
            GuiManager.SpawnPopUp((PopupType)index);
        }
        if (GUILayout.Button("Close"))
        {
            GuiManager.ClosePopUp(new string[] { ExitButtonResult.OK.ToString() });
        }
    }
}
