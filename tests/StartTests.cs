using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : StandInTest
{
	[Fact]
	public void GameManagerCollectsEveryLoaderAnswer()
	{
		new GameObject("GameManager").AddComponent<GameManager>();

		Assert.True(StandInLoop.RunUntil(() => GameManager.Instance.IsLoaded, 100));
		Assert.Contains(GameManager.Instance.LoadAnswers, a => a.message == "PersistentDataLoader: done" && a.loadSuccess);
		Assert.Contains(GameManager.Instance.LoadAnswers, a => a.message == "LocalizationStringTable: en" && a.loadSuccess);
		Assert.All(GameManager.Instance.LoadAnswers, a => Assert.True(a.loadComplete));
	}

	[Fact]
	public void TheStartMakesTheLeaderboardsThatTheEventsWidgetAsks()
	{
		StartGame();

		// A special event's score reaches its leaderboard, and the event's widget reads a rank, not "-".
		SpecialEventData running = SpecialEventsData.Instance.GetEventData(SpecialEventsManager.Instance.SelectedEventID);
		EventController.instance.UploadEvent(running.leaderboardSetID, 4200, false);
		SpecialEventLeaderBoardWidget widget = ((GameObject)Object.Instantiate(Resources.Load("SpecialEventLeaderBoardWidget"))).GetComponent<SpecialEventLeaderBoardWidget>();
		widget.SetupWidget();
		Assert.NotEqual("-", widget.transform.Find("rankNumberText").GetComponent<LocalizableTextMeshPlus>().text);
	}
}
