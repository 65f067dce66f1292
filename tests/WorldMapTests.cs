using UnityEngine;
using Xunit;

public class WorldMapTests : StandInTest
{
	[Fact]
	public void MapNodeGraphLoadsTheShippedMapAndANodeIsFoundBySectorAndPlace()
	{
		new MapNodeGraph().Start();

		MapNodeDefinition node = DefinitionManager.Instance.GetNode(2, 1);
		Assert.Equal("Story_2_2", node.Name);
		Assert.Equal("Story_2_1", node.prequisiteStoryComplete);
		Assert.Equal("The Cliffs", WorldDrumDefinitionManager.Instance.GetSectorDefinition("2").displayName);
	}

	[Fact]
	public void AMapNodeShowsLockedOrOpenAndItsPreGameDashStartsTheRaceThatCompletesIt()
	{
		StartGame();
		MapNodeTemplate first = SpawnNode(DefinitionManager.Instance.GetNode(1, 0));
		MapNodeTemplate second = SpawnNode(DefinitionManager.Instance.GetNode(1, 1));
		F_Button firstStory = first.transform.Find("storyButton").GetComponent<F_Button>();
		F_Button secondStory = second.transform.Find("storyButton").GetComponent<F_Button>();

		// Story_1_1 needs no node; Story_1_2 waits for Story_1_1, which the save has not completed.
		Assert.True(firstStory.interactive);
		Assert.False(secondStory.interactive);
		Assert.Equal("Mobile/Unlit Lightmap BW", second.transform.Find("storyRoot").GetComponent<WorldDrumNodeContainer>().meshRenderer.material.shader.name);

		// A tap on the open node opens its pre-game popup (its prefab with the buttons on its art
		// that it holds and a placeholder lacks); the dash starts the race.
		PreGameGOPopup prefab = Resources.Load<PreGameGOPopup>("UI/PreGameGOPopup");
		foreach (string art in new[] { "buyButtonArt", "buyEarlyButtonArt", "selectButtonArt", "facebookButtonArt" })
			prefab.transform.Find(art).gameObject.AddComponent<F_Button>();
		firstStory.Click();
		StandInLoop.RunFrames(2);
		PreGameGOPopup pregame = Object.FindObjectOfType<PreGameGOPopup>();
		Assert.Equal("Story_1_1", pregame.transform.Find("levelName").GetComponent<LocalizableTextMeshPlus>().text);
		pregame.transform.Find("playButton").GetComponent<F_Button>().Click();
		StandInLoop.RunFrame();
		Assert.True(pregame == null);
		Assert.NotNull(GameManager.Instance.mPlayer);
		Assert.Equal("Story_1_1", PersistentDataManager.settings.lastPlayedNode);

		// The race's challenge set completes: the save lists the node, and the next one opens.
		F_Event.DispatchEvent(GeneralMissionManager.GENERAL_MISSION_SET_COMPLETE, new EventParamsInfo());
		Assert.Contains("Story_1_1", PlayerInfo.Instance.completedMapNodes);
		Assert.True(secondStory.interactive);
	}

	// The node as a world drum sector spawns it from the map node template.
	private static MapNodeTemplate SpawnNode(MapNodeDefinition definition)
	{
		MapNodeTemplate node = ((GameObject)Object.Instantiate(Resources.Load("MapNodeTemplate"))).GetComponent<MapNodeTemplate>();
		node.Init(definition, null, null);
		return node;
	}
}
