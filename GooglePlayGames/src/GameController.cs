/// <summary>
/// The level's controller: whether a run is in play (read as Game.IsPlaying), the player's
/// collision tag, and the dialog triggers' events, which it hands to DialogManager.
/// </summary>
public class GameController : SingletonManager<GameController>, TriggerZone
{
	public const string COLLISION_PLAYER_TAG = "Player";

	public static GameController Self
	{
		get { return Instance; }
	}

	public static bool IsPlaying
	{
		get { return GameState.Instance.CurrentEventState == GameState.IN_PROGRESS; }
	}

	/// <summary>
	/// Starts or stops the dialog with the trigger's id, or stops the dialogs that expire on the
	/// event it names, as the trigger's action says.
	/// </summary>
	public void DialogEventFired(EventParamsInfo epi)
	{
		string id = epi.GetString(EventParamsInfo.PARAM_ID);
		switch ((DialogTrigger.DialogAction)epi.GetInt(EventParamsInfo.PARAM_DIALOG_ACTION, 0))
		{
			case DialogTrigger.DialogAction.StartDialog:
				DialogManager.Instance.StartDialog(DialogManager.Instance.GetDialog(id));
				break;
			case DialogTrigger.DialogAction.StopDialogByID:
				DialogManager.Instance.StopDialog(DialogManager.Instance.GetDialog(id));
				break;
			case DialogTrigger.DialogAction.StopDialogByEvent:
				DialogManager.Instance.StopDialogs(id);
				break;
		}
	}
}
