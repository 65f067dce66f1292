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
}
