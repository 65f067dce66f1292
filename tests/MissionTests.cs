using System.Reflection;
using UnityEngine;
using Xunit;

public class MissionTests : StandInTest
{
	[Fact]
	public void AStatChangeMovesAnOpenMissionOnUntilItCompletesAndItsRowTicksIt()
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

		// The challenge set's row, as its prefab is loaded, shows the mission.
		VisualChallenge row = ((GameObject)Object.Instantiate(Resources.Load("VisualChallenge"))).GetComponent<VisualChallenge>();
		tk2dTextMesh progress = row.transform.Find("progress").GetComponent<tk2dTextMesh>();
		ToggleDecorator toggle = row.GetComponentInChildren<ToggleDecorator>();
		GameObject onVisual = toggle.transform.Find("onVisual").gameObject;
		GameObject offVisual = toggle.transform.Find("offVisual").gameObject;
		row.SetState(mission);
		StandInLoop.RunFrame();

		Assert.Equal("40%", progress.text);
		Assert.False(toggle.IsOn);
		Assert.True(offVisual.activeSelf);
		Assert.Null(completed);

		// At 10 the mission completes, and the row shows it ticked.
		setStat.Invoke(StatTracker.Instance, new object[] { "coins", 10f, null });
		F_Event.RemoveEventListener(MissionManager<GeneralMissionManager>.Event.MISSION_COMPLETE, onComplete);

		Assert.Equal("collect_coins", completed);
		Assert.True(mission.complete);
		row.SetState(mission);
		Assert.Equal("100%", progress.text);
		Assert.True(toggle.IsOn);
		Assert.True(onVisual.activeSelf);
	}
}
