/*
 * Shows an OK pop-up that also closes on Facebook events. CreatePopUpWindow shows the message in
 * parameters[1] and listens for nine Facebook init and connection events. FacebookEventListener
 * sorts them into three answers (connected, skipped, or cancelled and failed) and calls the exit
 * callback directly. ExitPanel, the button path, removes all nine listeners and reports an OK
 * press as CANCEL. SetExitIfConnected turns the connected answer from SUCCESS into OK.
 */
global using PopUp_SimpleOk_FacebookDismissable = PopUpGO_SimpleOk_FacebookDismissable;
using UnityEngine;

public class PopUpGO_SimpleOk_FacebookDismissable : PopUpGOAbstract, F_EventListener
{
	public TextMeshPlus screenText;

	/// <summary>
	/// Answers reported for a connection, a skip and a cancel or failure; null means the default.
	/// </summary>
	private string _connectionExitKey;
	private string _notConnectedExitKey;
	private string _cancelExitKey;

	public override void CreatePopUpWindow (params object[] parameters)
    {
        screenText.SetLocalizedText((string)parameters[1]);
        // Each listener is registered under its own name; ExitPanel removes all nine by handler.
        EventManager.GetInstance().AddListener(EventId.ON_FACEBOOK_INITED_COMPLETED,    "PopUpGO_SimpleOk_Facebook.ON_FACEBOOK_INITED_COMPLETED",    FacebookEventListener);
        EventManager.GetInstance().AddListener(EventId.ON_FACEBOOK_INITED_SKIPPED,      "PopUpGO_SimpleOk_Facebook.ON_FACEBOOK_INITED_SKIPPED",      FacebookEventListener);
        EventManager.GetInstance().AddListener(EventId.ON_FACEBOOK_INITED_CANCELLED,    "PopUpGO_SimpleOk_Facebook.ON_FACEBOOK_INITED_CANCELLED",    FacebookEventListener);
        EventManager.GetInstance().AddListener(EventId.ON_FACEBOOK_INITED_FAILED,       "PopUpGO_SimpleOk_Facebook.ON_FACEBOOK_INITED_FAILED",       FacebookEventListener);

        EventManager.GetInstance().AddListener(EventId.ON_FACEBOOK_CONNECTION_COMPLETED,"PopUpGO_SimpleOk_Facebook.ON_FACEBOOK_CONNECTION_COMPLETED",FacebookEventListener);
        EventManager.GetInstance().AddListener(EventId.ON_FACEBOOK_CONNECTION_SKIPPED,  "PopUpGO_SimpleOk_Facebook.ON_FACEBOOK_CONNECTION_SKIPPED",  FacebookEventListener);
        EventManager.GetInstance().AddListener(EventId.ON_FACEBOOK_CONNECTION_CANCELLED,"PopUpGO_SimpleOk_Facebook.ON_FACEBOOK_CONNECTION_CANCELLED",FacebookEventListener);
        EventManager.GetInstance().AddListener(EventId.ON_FACEBOOK_CONNECTION_FAILED,   "PopUpGO_SimpleOk_Facebook.ON_FACEBOOK_CONNECTION_FAILED",   FacebookEventListener);
        
        EventManager.GetInstance().AddListener(EventId.ON_FACEBOOK_CONNECTION_CLOSED,   "PopUpGO_SimpleOk_Facebook.ON_FACEBOOK_CONNECTION_CLOSED",   FacebookEventListener);
	}

    /// <summary>
    /// Calls _exitCallback directly instead of ExitPanel, so the listeners stay registered and the
    /// OK-to-CANCEL rewrite does not apply. With no callback set, the event is ignored.
    /// </summary>
    private void FacebookEventListener(EventParamsInfo epi)
    {
        if (_exitCallback != null)
        {
            switch ((EventId)epi.Type)
            {
                case EventId.ON_FACEBOOK_CONNECTION_COMPLETED:
                case EventId.ON_FACEBOOK_INITED_COMPLETED:
                // A closed connection counts as connected.
                case EventId.ON_FACEBOOK_CONNECTION_CLOSED:
                    // An empty key is treated like null and falls back to the default answer.
                    if (_connectionExitKey == null || _connectionExitKey.Length < 1)
                    {
                        _exitCallback(new string[] { "SUCCESS" });
                    }
                    else
                    {
                        _exitCallback(new string[] { _connectionExitKey });
                    }
                    break;

                case EventId.ON_FACEBOOK_CONNECTION_SKIPPED:
                case EventId.ON_FACEBOOK_INITED_SKIPPED:
                    if (_notConnectedExitKey == null || _notConnectedExitKey.Length < 1)
                    {
                        _exitCallback(new string[] { Constants.SKIP_BUTTON });
                    }
                    else
                    {
                        _exitCallback(new string[] { _notConnectedExitKey });
                    }
                    break;

                // Cancellation and failure share one answer: CANCEL unless _cancelExitKey is set.
                case EventId.ON_FACEBOOK_CONNECTION_CANCELLED:
                case EventId.ON_FACEBOOK_INITED_CANCELLED:
                case EventId.ON_FACEBOOK_CONNECTION_FAILED:
                case EventId.ON_FACEBOOK_INITED_FAILED:
                    if (_cancelExitKey == null || _cancelExitKey.Length < 1)
                    {
                        _exitCallback(new string[] { ExitButtonResult.CANCEL.ToString() });
                    }
                    else
                    {
                        _exitCallback(new string[] { _cancelExitKey });
                    }
                    break;
            }
        }
    }
		
    /// <summary>
    /// A Facebook connection then exits the window as OK rather than SUCCESS.
    /// </summary>
    public void SetExitIfConnected()
    {
        // PopUpGO_Leaderboards.InternetConnectionError calls this on its no-internet pop-up.
        _connectionExitKey = ExitButtonResult.OK.ToString();
    }

    /// <summary>
    /// Dismisses the window as its OK button does, which ExitPanel reports as CANCEL.
    /// </summary>
    public void DoDismiss()
    {
        ExitPanel(new string[] { ExitButtonResult.OK.ToString() });
    }

    protected override void ExitPanel(string[] parameters)
    {
        EventManager.GetInstance().RemoveListener(EventId.ON_FACEBOOK_INITED_COMPLETED, FacebookEventListener);
        EventManager.GetInstance().RemoveListener(EventId.ON_FACEBOOK_INITED_SKIPPED,   FacebookEventListener);
        EventManager.GetInstance().RemoveListener(EventId.ON_FACEBOOK_INITED_CANCELLED, FacebookEventListener);
        EventManager.GetInstance().RemoveListener(EventId.ON_FACEBOOK_INITED_FAILED,    FacebookEventListener);
        
        EventManager.GetInstance().RemoveListener(EventId.ON_FACEBOOK_CONNECTION_COMPLETED,    FacebookEventListener);
        EventManager.GetInstance().RemoveListener(EventId.ON_FACEBOOK_CONNECTION_SKIPPED,      FacebookEventListener);
        EventManager.GetInstance().RemoveListener(EventId.ON_FACEBOOK_CONNECTION_CANCELLED,    FacebookEventListener);
        EventManager.GetInstance().RemoveListener(EventId.ON_FACEBOOK_CONNECTION_FAILED,       FacebookEventListener);
        
        EventManager.GetInstance().RemoveListener(EventId.ON_FACEBOOK_CONNECTION_CLOSED,       FacebookEventListener);
        
        if (_exitCallback != null)
        {
            // The rewrite changes the caller's array in place. Example: {"OK"} reaches the
            // callback as {"CANCEL"}, while {"BACK"}, an empty array or null pass through
            // unchanged.
            if (parameters != null && parameters.Length > 0 && parameters[0] != null)
            {
                if (parameters[0] == ExitButtonResult.OK.ToString())
                {
                    parameters[0] = ExitButtonResult.CANCEL.ToString();
                }
            }
            _exitCallback(parameters);
        }
    }
}
