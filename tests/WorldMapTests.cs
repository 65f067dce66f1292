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
		Assert.Contains(GameManager.Instance.LoadAnswers, a => a.message == "MapNodeGraph: 2 sectors, 8 nodes" && a.loadSuccess);
	}
}
