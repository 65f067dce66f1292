using UnityEngine;
using Xunit;

public class TutorialTests : StandInTest
{
	[Fact]
	public void ADialogTriggerStartsItsDialogInItsSlotAndTheDialogEndsWhenItExpires()
	{
		DialogManager manager = DialogManager.Instance;
		StandInLoop.RunFrame();
		EventManager.FireEvent(F_Event.LEVEL_START, new EventParamsInfo());
		GameState.Instance.CurrentEventState = GameState.IN_PROGRESS;
		DialogDefinition started = null;
		DialogDefinition ended = null;
		System.Action<EventParamsInfo> onStart = epi => started = (DialogDefinition)epi.objectParams[EventParamsInfo.PARAM_DEFINITION];
		System.Action<EventParamsInfo> onEnd = epi => ended = (DialogDefinition)epi.objectParams[EventParamsInfo.PARAM_DEFINITION];
		EventManager.AddEventListener(DialogManager.DIALOG_START, onStart);
		EventManager.AddEventListener(DialogManager.DIALOG_END, onEnd);

		DialogTrigger trigger = new GameObject("Trigger").AddComponent<DialogTrigger>();
		trigger.triggerType = DialogTrigger.Trigger.Start;
		trigger.param = "dialog_race_start";
		StandInLoop.RunFrame();

		// The shipped DialogDefinitions asset gives the dialog its slot, speaker and 4 seconds.
		Assert.Equal("dialog_race_start", started.id);
		Assert.Equal(DialogSlot.Top, started.slot);
		Assert.Equal("Billy", started.primaryCharacter);
		StandInLoop.RunFrames((int)(3.5f / StandInLoop.Step));
		Assert.Null(ended);
		StandInLoop.RunFrames((int)(1f / StandInLoop.Step));
		EventManager.RemoveEventListener(DialogManager.DIALOG_START, onStart);
		EventManager.RemoveEventListener(DialogManager.DIALOG_END, onEnd);
		Assert.Same(started, ended);
		Assert.True(ended.isComplete);
	}

	[Fact]
	public void ATutorialMissionDoneOpensTheNextStage()
	{
		StartGame();
		GeneralMissionManager missions = GeneralMissionManager.Instance;
		missions.ActivateTutorialMissions();
		Assert.Equal(new[] { "tut_jump" }, missions.GetActiveMissions().ConvertAll(m => m.missionData.missionId));
		bool stageChanged = false;
		System.Action<EventParamsInfo> onStage = epi => stageChanged = true;
		F_EventRouter.RegisterListener(Tutorial.TUTORIAL_STAGE_CHANGED, onStage);

		// The jump the first stage asks for opens the stage that waits on it.
		EventManager.Instance.PostEvent(GameManager.JUMP_START);
		F_EventRouter.RemoveListener(Tutorial.TUTORIAL_STAGE_CHANGED, onStage);

		Assert.True(stageChanged);
		Assert.Contains("tut_jump", PlayerInfo.Instance.completedMissions);
		Assert.Contains(missions.GetActiveMissions(), m => m.missionData.missionId == "tut_change_lane" && !m.complete);
	}
}
