/*
 * Sends typed text to peers through Bluetooth.instance.SendNetCall, naming RemoteTextMessage, and
 * shows each received text and each player connect or disconnect as one running log redrawn every
 * GUI frame. Start creates the messages list that OnGUI and all three callbacks use.
 */
using UnityEngine;
using System.Collections.Generic;

public class MultiPeerTest : BaseMonoBehaviour
{
    private NetObserver netObserver;
    private string textToSend;
    private List<string> messages;

    public MultiPeerTest()
    {
    }

    void Start()
    {
        messages = new List<string>();
        textToSend = "";
        netObserver = GetComponent<NetObserver>();

        Bluetooth.PlayerConnectedListener += PlayerConnected;
        Bluetooth.PlayerDisconnectedListener += PlayerDisconnected;
    }

    void OnGUI()
    {
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));

        GUILayout.BeginHorizontal();
        textToSend = GUILayout.TextField(textToSend);
        // The Button call comes first, so the button is laid out every frame even when there is no
        // NetObserver or no Bluetooth instance, which only skips the send.
        if (GUILayout.Button("Send") && netObserver != null && Bluetooth.instance != null)
        {
            Bluetooth.instance.SendNetCall(netObserver.observerID, "RemoteTextMessage", textToSend);
        }
        GUILayout.EndHorizontal();

        foreach (string message in messages)
        {
            GUILayout.Label(message);
        }

        GUILayout.EndArea();
    }

    /// <summary>
    /// NetCall marks this for the networking layer. The parameter carries the sent text.
    /// </summary>
    [NetCall]
    public void RemoteTextMessage(string msg)
    {
        messages.Add(msg);
    }

    private void PlayerConnected(string playerID)
    {
        messages.Add("Connected: " + playerID);
    }

    private void PlayerDisconnected(string playerID)
    {
        messages.Add("Disconnected: " + playerID);
    }
}
