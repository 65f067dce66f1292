using System.Reflection;
using UnityEngine;
using Xunit;

public class MissionTests : StandInTest
{
	[Fact]
	public void TheChallengeSetShowsTheOpenMissionsProgressAndTicksOneThatCompletes()
	{
		// One open mission of GeneralMissionManager's: 10 of a stat to reach, 40% of it done.
		MissionManager<GeneralMissionManager>.MissionProgress mission = new MissionManager<GeneralMissionManager>.MissionProgress();
		mission.missionData = new MissionData("collect_coins");
		mission.missionData.statValue = 10f;
		mission.completion = 0.4f;
		GeneralMissionManager.CurrentChallengeSetMissions.Add(mission);

		// The challenge set's one row: a progress text and a ticked/unticked toggle.
		GameObject root = new GameObject("ChallengeSet");
		root.SetActive(false);
		GameObject onVisual = new GameObject("On");
		GameObject offVisual = new GameObject("Off");
		ToggleDecorator toggle = root.AddComponent<ToggleDecorator>();
		Set(toggle, "button", root.AddComponent<F_Button>());
		Set(toggle, "onVisual", onVisual);
		Set(toggle, "offVisual", offVisual);
		tk2dTextMesh progress = root.AddComponent<tk2dTextMesh>();
		VisualChallenge row = root.AddComponent<VisualChallenge>();
		Set(row, "description", root.AddComponent<LocalizableTextMesh>());
		Set(row, "progress", progress);
		Set(row, "completedToggle", toggle);
		VisualChallengeSet set = root.AddComponent<VisualChallengeSet>();
		Set(set, "challengeGuiSlots", new VisualChallenge[] { row });
		root.SetActive(true);
		StandInLoop.RunFrame();

		Assert.Equal("40%", progress.text);
		Assert.False(toggle.IsOn);
		Assert.True(offVisual.activeSelf);

		// The mission completes, and the set-complete event refreshes the row.
		mission.completion = 1f;
		F_EventRouter.SendEvent(GeneralMissionManager.GENERAL_MISSION_SET_COMPLETE, new EventParamsInfo());

		Assert.Equal("100%", progress.text);
		Assert.True(toggle.IsOn);
		Assert.True(onVisual.activeSelf);
	}

	private static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
	}
}
