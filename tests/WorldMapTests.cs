using UnityEngine;
using Xunit;

public class WorldMapTests : StandInTest
{
	[Fact]
	public void TheDrumShowsTheMapsNodesAndOnlyAnOpenNodeOpensItsPreGamePopup()
	{
		StartGame();
		StandInLoop.RunFrames(2);
		F_StateManager.self.StateList["TitleScreen"].transform.Find("playButton").GetComponent<F_Button>().Click();
		StandInLoop.RunFrames(3);

		// The drum's window spans two sectors either side of the first one: both sectors of
		// map.json, four nodes each, sit on the middle slot and the next.
		Transform slots = F_StateManager.self.StateList["WorldDrumScreen"].transform.Find("worldDrum/worldContainer");
		Assert.Equal(0, slots.GetChild(1).childCount);
		for (int i = 1; i < 3; i++)
		{
			WorldDrumSector sector = slots.GetChild(i + 1).GetChild(0).GetComponent<WorldDrumSector>();
			Assert.Equal(i.ToString(), sector.sectorDef.sectorId);
			Assert.Equal(4, sector.nodes.Count);
		}

		// Story_1_2 waits for Story_1_1, which the save has not completed.
		GameObject.Find("Node_Story_1_2").transform.Find("storyButton").GetComponent<F_Button>().Click();
		StandInLoop.RunFrames(2);
		Assert.Null(Object.FindObjectOfType<PreGameGOPopup>());
		GameObject.Find("Node_Story_1_1").transform.Find("storyButton").GetComponent<F_Button>().Click();
		StandInLoop.RunFrames(2);
		PreGameGOPopup pregame = Object.FindObjectOfType<PreGameGOPopup>();
		Assert.Equal("The Pier 1", pregame.transform.Find("levelName").GetComponent<LocalizableTextMeshPlus>().text);
	}
}
