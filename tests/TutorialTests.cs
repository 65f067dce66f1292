/*
 * Activates the tutorial missions and posts a jump. It checks that the stage-changed event fires,
 * that tut_jump is recorded as completed and that tut_change_lane becomes active and unfinished.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : StandInTest
{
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
		// The listener is removed right after the post, so the flag only catches a stage change
		// made during the jump's handling.
		F_EventRouter.RemoveListener(Tutorial.TUTORIAL_STAGE_CHANGED, onStage);

		Assert.True(stageChanged);
		Assert.Contains("tut_jump", PlayerInfo.Instance.completedMissions);
		Assert.Contains(missions.GetActiveMissions(), m => m.missionData.missionId == "tut_change_lane" && !m.complete);
	}
}
