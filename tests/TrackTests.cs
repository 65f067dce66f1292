using System;
using UnityEngine;
using Xunit;

public class TrackTests : StandInTest
{
	[Fact]
	public void EnvironmentBulletHittingThePlayerDamagesItAndDestroysBoth()
	{
		EnemyManager manager = new GameObject("manager").AddComponent<EnemyManager>();
		manager.enemyNormalDestructionFX = new GameObject("sparks");
		GameObject player = new GameObject("player");
		player.tag = "Player";
		EnvironmentBullet bullet = new GameObject("bullet").AddComponent<EnvironmentBullet>();
		bullet.manager = manager;
		int damageEvents = 0;
		Action<EventParamsInfo> onDamage = epi => damageEvents += epi.sender == bullet.gameObject ? 1 : 0;
		F_Event.RegisterEventListener(GameEventTypes.Event_PlayerTakeDamage.ToString(), onDamage);
		int destroyedBefore = GameData.DestroyedEnemiesCount;

		bullet.SendMessage("OnTriggerEnter", player.AddComponent<BoxCollider>());
		StandInLoop.RunFrame();
		F_Event.RemoveEventListener(GameEventTypes.Event_PlayerTakeDamage.ToString(), onDamage);

		Assert.Equal(1, damageEvents);
		Assert.Equal(destroyedBefore + 1, GameData.DestroyedEnemiesCount);
		Assert.True(player == null);
		Assert.True(bullet == null);
	}
}
