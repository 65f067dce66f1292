using System;
using UnityEngine;
using Xunit;

public class LivesTests : StandInTest
{
	[Fact]
	public void AConsumedLifeComesBackAfterTheRefillTime()
	{
		StartGame();
		int count = -1;
		Action<EventParamsInfo> onCount = epi => count = (int)epi.value;
		EventManager.Instance.AddListener(CharacterLifeManager.LIFE_COUNT_CHANGED, onCount);
		CharacterLifeManager lives = CharacterLifeManager.Instance;
		lives.FillLives();

		lives.ConsumeLife();
		StandInLoop.RunFrame();
		Assert.Equal(StaticVariables.maxLives - 1, count);

		// The refill runs on the wall clock (Utils.GetCurrentTime); moving the next life's time back
		// by the config's 1800 s stands for that time passing.
		RunMode.Instance.User.WhenLivesRegenerated -= 1800;
		StandInLoop.RunFrame();
		EventManager.Instance.RemoveListener(CharacterLifeManager.LIFE_COUNT_CHANGED, onCount);
		Assert.Equal(StaticVariables.maxLives, count);
	}
}
