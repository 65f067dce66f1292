/*
 * Network test UI. Typed text is sent through NetCall_TestMessage, and TestMessage, marked as a
 * net call, appends a message to the list that OnGUI draws on every pass.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class NetTest : NetMonoBehaviour
{
    private string sendText;
    private List<string> messages;
    
    // Use this for initialization
    void Start()
    {
        sendText = "";
        messages = new List<string>();
    }

    void OnGUI()
    {
        GUILayout.BeginArea(new Rect(20, 20, 600, 200));

        GUILayout.BeginHorizontal();
        {
            sendText = GUILayout.TextField(sendText, GUILayout.Width(200));

            if (GUILayout.Button("TestMessage") == true)
            {
                NetCall_TestMessage(sendText);
            }
        }
        GUILayout.EndHorizontal();

        foreach (var message in messages)
        {
            GUILayout.Label(message);
        }

        GUILayout.EndArea();
    }

    [NetCall]
    public void TestMessage(string message)
    {
        // Needs Start to have run first, because messages is created there.
        messages.Add(message);
    }
}
