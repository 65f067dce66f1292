using System.Reflection;
using UnityEngine;
using Xunit;

public class MissionTests : StandInTest
{
	[Fact]
	public void AStatChangeMovesAnOpenMissionOnUntilItCompletesAndTicksItInTheChallengeSet()
	{
		// One open mission of GeneralMissionManager's, added as its AddActiveMission does: 10 coins to reach.
		PersistentDataManager.Load();
		MissionManager<GeneralMissionManager>.MissionProgress mission = new MissionManager<GeneralMissionManager>.MissionProgress();
		mission.missionData = new MissionData("collect_coins");
		mission.missionData.statId = "coins";
		mission.missionData.statValue = 10f;
		GeneralMissionManager.CurrentChallengeSetMissions.Add(mission);
		string completed = null;
		System.Action<EventParamsInfo> onComplete = epi => completed = (string)epi.value;
		F_Event.RegisterEventListener(MissionManager<GeneralMissionManager>.Event.MISSION_COMPLETE, onComplete);
		StandInLoop.RunFrame();

		// The stat tracker sets the stat to 4: the mission is 40% done.
		MethodInfo setStat = typeof(StatTracker).GetMethod("SetStat", BindingFlags.NonPublic | BindingFlags.Instance);
		setStat.Invoke(StatTracker.Instance, new object[] { "coins", 4f, null });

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
		Assert.Null(completed);

		// At 10 the mission completes, and so does the set, whose event refreshes the row.
		setStat.Invoke(StatTracker.Instance, new object[] { "coins", 10f, null });
		F_Event.RemoveEventListener(MissionManager<GeneralMissionManager>.Event.MISSION_COMPLETE, onComplete);

		Assert.Equal("collect_coins", completed);
		Assert.True(mission.complete);
		Assert.Equal("100%", progress.text);
		Assert.True(toggle.IsOn);
		Assert.True(onVisual.activeSelf);
	}

	private static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
	}
}
