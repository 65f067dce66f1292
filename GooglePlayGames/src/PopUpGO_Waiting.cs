/*
 * Keeps a waiting pop-up up for at least MIN_DISPLAY_TIME seconds of real time. An exit requested
 * after that goes straight to the callback. An earlier one, or one with no callback set, listens
 * for WAITING_FINISHED instead, and that event reports "WAITING_FINISHED" one frame later through
 * a coroutine.
 */
global using PopUp_Waiting = PopUpGO_Waiting;
using System.Collections;
using UnityEngine;

public class PopUpGO_Waiting : PopUpGOAbstract, F_EventListener
{
    public const string WAITING_FINISHED = "WaitingFinished";
    private const float MIN_DISPLAY_TIME = 2.0f;

	public TextMeshPlus screenText;
	public float startTime;

	/// <summary>
	/// The minimum display time counts from here; a string first parameter is the localization key
	/// of the message shown.
	/// </summary>
	public override void CreatePopUpWindow (params object[] parameters)
	{
		base.CreatePopUpWindow(parameters);
		startTime = Time.realtimeSinceStartup;
		string message = parameters.Length > 0 ? parameters[0] as string : null;
		if (message != null)
		{
			screenText.SetLocalizedText(message);
		}
    }

    protected override void ExitPanel(string[] parameters)
	{
        // Example: started at 10.0, an exit at 11.5 (1.5 s elapsed) waits for the event, while an
        // exit at 12.1 goes through.
        if (_exitCallback != null &&
			(Time.realtimeSinceStartup - startTime) > MIN_DISPLAY_TIME)
		{
			_exitCallback(parameters);
		}
		else
		{
			EventManager.GetInstance().AddListener(EventId.WAITING_FINISHED, WAITING_FINISHED, OnWaitingFinished);
		}
	}
	
	public void StartClose()
	{
		Exit();
	}

	protected void OnDestroy()
	{
		EventManager.GetInstance().RemoveListener(EventId.WAITING_FINISHED, OnWaitingFinished);
	}
	
	public void OnWaitingFinished(EventParamsInfo epi)
	{
        StartCoroutine(NotifyFinish());
    }

    private IEnumerator NotifyFinish()
    {
        // Waits one frame before answering; the parameters of the deferred exit are not passed on.
        yield return null;
        
        if (_exitCallback != null)
        {
            _exitCallback(new string[]{"WAITING_FINISHED"});
        }
    }
}
