/*
 * Debug panel that steps through popup types and opens or closes the selected one through
 * GuiManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class FormTest : MonoBehaviour
{
    private int index;

    public FormTest()
    {
    }

    void OnGUI()
    {
        // The index is cast straight to PopupType, so it selects by numeric value rather than by
        // position in the enum's list.
        int count = System.Enum.GetValues(typeof(PopupType)).Length;
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("<"))
        {
            // Adding count before the modulo keeps the index from going negative. With 5 types,
            // stepping back from 0 gives (0 + 5 - 1) % 5 = 4.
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
            // The reward and message windows are built from what their callers hand them: a
            // claimed event's rewards and name, and the message's title and body keys.
            if ((PopupType)index == PopupType.GenericReward)
            {
                GuiManager.AddPopUp(PopupType.GenericReward, new List<Reward>(), "endless_dash");
            }
            else if ((PopupType)index == PopupType.GenericOk)
            {
                GuiManager.AddPopUp(PopupType.GenericOk, "prompts_end_the_game_first_prompt", "prompts_end_the_game_first_prompt_obj_alert");
            }
            else
            {
                GuiManager.SpawnPopUp((PopupType)index);
            }
        }
        if (GUILayout.Button("Close"))
        {
            // Closing passes the OK result as the single exit value.
            GuiManager.ClosePopUp(new string[] { ExitButtonResult.OK.ToString() });
        }
    }
}
