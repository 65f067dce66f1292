/*
 * Tests of the game's start. The first captures console output while StartGame runs and checks
 * that each loader reports a loaded line and none reports a failure. The second starts the game,
 * then checks that an event score reaches the events widget as rank 1 and that top rankings come
 * back best first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : StandInTest
{
	[Fact]
	public void EveryLoaderAnswersFromTheShippedDataAtTheStart()
	{
		// Console output is swapped only while StartGame runs; the finally restores it even if the
		// start throws, so later tests do not write into this log.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { StartGame(); }
		finally { Console.SetOut(console); }

		// Each line must match whole, newline included, so "MapNodeGraph: 2 sectors, 8 nodes"
		// fails if the counts differ.
		foreach (string answer in new[] { "PersistentDataLoader: done", "LocalizationStringTable: en", "PriceCatalogue: prices", "ShopPurchasableManager: store", "MapNodeGraph: 2 sectors, 8 nodes", "FacebookManager: not logged in", "SpecialEventsManager: special_events", "StaticDataLoader: shipped static data" })
			Assert.Contains("GameManager: loaded " + answer + Environment.NewLine, log.ToString());
		Assert.DoesNotContain("GameManager: failed", log.ToString());
		Assert.True(PlayerPrefsX.GetBool(PlayerPrefsX.STATIC_DATA_LOADED_SUCESSFULLY));
	}

	[Fact]
	public void TheStartMakesTheLeaderboardsThatTheEventsWidgetAsks()
	{
		StartGame();

		// A special event's score reaches its leaderboard, and the event's widget reads its rank.
		SpecialEventData running = SpecialEventsData.Instance.GetEventData(SpecialEventsManager.Instance.SelectedEventID);
		EventController.instance.UploadEvent(running.leaderboardSetID, 4200, false);
		SpecialEventLeaderBoardWidget widget = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("SpecialEventLeaderBoardWidget"))).GetComponent<SpecialEventLeaderBoardWidget>();
		widget.SetupWidget();
		Assert.Equal("1", widget.transform.Find("rankNumberText").GetComponent<LocalizableTextMeshPlus>().text);

		// The top rankings hold as many users as asked, best first.
		for (int i = 1; i <= 3; i++)
			LeaderboardManager.self.SaveUserScore("top-of-three", "racer" + i, "racer" + i, false, 100 * i);
		List<LeaderboardItem> top = null;
		// The callback must run before GetTopRankings returns; otherwise top stays null and the
		// assert throws. Scores 100, 200 and 300 with a limit of 2 expect 300 then 200, so racer1
		// drops out.
		LeaderboardManager.self.GetTopRankings("top-of-three", "racer1", 2, list => top = list);
		Assert.Equal(new[] { "racer3", "racer2" }, top.Select(row => row.userid));
	}
}
