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
    }

    void OnGUI()
    {
    }

    /// <summary>
    /// NetCall marks this for the networking layer. The parameter carries the sent text.
    /// </summary>
    [NetCall]
    public void RemoteTextMessage(string msg)
    {
    }

    private void PlayerConnected(string playerID)
    {
    }

    private void PlayerDisconnected(string playerID)
    {
    }
}
