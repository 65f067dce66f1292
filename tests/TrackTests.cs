using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class TrackTests : StandInTest
{
	private static GameObject Player()
	{
		GameObject player = new GameObject("Player");
		player.tag = DashConstants.PLAYER;
		player.AddComponent<BoxCollider>();
		return player;
	}

	[Fact]
	public void EnvironmentBulletHittingThePlayerDamagesItAndDestroysBoth()
	{
		// The bullet's prefab holds its manager, which holds the destruction effect.
		EnvironmentBullet bullet = ((GameObject)Object.Instantiate(Resources.Load("EnvironmentBullet"))).GetComponent<EnvironmentBullet>();
		GameObject player = Player();
		int damageEvents = 0;
		Action<EventParamsInfo> onDamage = epi => damageEvents += epi.sender == bullet.gameObject ? 1 : 0;
		F_Event.RegisterEventListener(GameEventTypes.Event_PlayerTakeDamage.ToString(), onDamage);
		int destroyedBefore = GameData.DestroyedEnemiesCount;

		bullet.SendMessage("OnTriggerEnter", player.GetComponent<BoxCollider>());
		StandInLoop.RunFrame();
		F_Event.RemoveEventListener(GameEventTypes.Event_PlayerTakeDamage.ToString(), onDamage);

		Assert.Equal(1, damageEvents);
		Assert.Equal(destroyedBefore + 1, GameData.DestroyedEnemiesCount);
		Assert.True(player == null);
		Assert.True(bullet == null);
	}

	[Fact]
	public void TheSectionEndGivesThePlayerTheRaceWhenFirstAndThePlaceItCrossedInOtherwise()
	{
		List<string> sent = new List<string>();
		Action<EventParamsInfo> record = epi => sent.Add(epi.eventType);
		foreach (string name in new[] { GoalTape.PLAYER_WON_RACE, GameManager.PLAYER_LOSE_RACE, GameManager.RACE_END })
			F_Event.RegisterEventListener(name, record);
		GameObject prefab = (GameObject)Resources.Load("RacingSectionEnd");
		GameObject firstLine = (GameObject)Object.Instantiate(prefab);
		GameObject secondLine = (GameObject)Object.Instantiate(prefab);
		GameObject player = Player();
		Collider rival = ((GameObject)Object.Instantiate(Resources.Load("AIControl"))).AddComponent<BoxCollider>();
		StandInLoop.RunFrame();

		firstLine.SendMessage("OnTriggerEnter", player.GetComponent<BoxCollider>());
		firstLine.SendMessage("OnTriggerEnter", rival);
		Assert.Equal(new[] { GoalTape.PLAYER_WON_RACE, GameManager.RACE_END }, sent);
		Assert.Equal(0, RaceManager.Instance.localPlayerPosition);

		sent.Clear();
		secondLine.SendMessage("OnTriggerEnter", rival);
		secondLine.SendMessage("OnTriggerEnter", player.GetComponent<BoxCollider>());
		secondLine.SendMessage("OnTriggerEnter", player.GetComponent<BoxCollider>());
		foreach (string name in new[] { GoalTape.PLAYER_WON_RACE, GameManager.PLAYER_LOSE_RACE, GameManager.RACE_END })
			F_Event.RemoveEventListener(name, record);
		Assert.Equal(new[] { GameManager.PLAYER_LOSE_RACE, GameManager.RACE_END }, sent);
		Assert.Equal(1, RaceManager.Instance.localPlayerPosition);
	}

	[Fact]
	public void ATilesSoundSourcePlaysOnceTheTileIsPlacedAndEndsWhenTheTileGoes()
	{
		List<string> sent = new List<string>();
		Action<EventParamsInfo> record = epi => sent.Add(epi.eventType + " " + epi.GetString("fileName"));
		F_Event.RegisterEventListener(SPD_AudioLogic.ENVIRONMENTAL_AUDIO, record);
		F_Event.RegisterEventListener(SPD_AudioLogic.END_ENVIRONMENTAL_AUDIO, record);
		StartGame();
		GameManager.Instance.StartRace();
		SplineMover rider = GameManager.Instance.mPlayer.GetComponent<SplineMover>();

		// The waterfalls of the three straight tiles placed at the start; the first goes once the
		// rider is on the next tile.
		Assert.True(StandInLoop.RunUntil(() => rider.moving, 10));
		Assert.Equal(3, sent.Count(s => s == SPD_AudioLogic.ENVIRONMENTAL_AUDIO + " Waterfall"));
		sent.Clear();
		Assert.True(StandInLoop.RunUntil(() => rider.transform.position.z > 200f, 200));
		F_Event.RemoveEventListener(SPD_AudioLogic.ENVIRONMENTAL_AUDIO, record);
		F_Event.RemoveEventListener(SPD_AudioLogic.END_ENVIRONMENTAL_AUDIO, record);
		Assert.Equal(new[] { SPD_AudioLogic.END_ENVIRONMENTAL_AUDIO + " Waterfall" }, sent);
	}

	[Fact]
	public void TheFollowCameraTakesTheTightenStateWhenThePlayerEntersADiveArea()
	{
		StartGame();
		GameManager.Instance.StartRace();
		DashFollowCam cam = Object.FindObjectOfType<DashFollowCam>();
		FieldInfo active = typeof(DashFollowCam).GetField("activeStates", BindingFlags.Instance | BindingFlags.NonPublic);
		Func<string[]> states = () => ((List<StateTransition>)active.GetValue(cam)).ConvertAll(s => s.goalState.Name).ToArray();
		Assert.Equal(new[] { "Normal" }, states());

		EventManager.Instance.PostEvent(GameManager.PLAYER_ENTER_TIGHTEN_CAM_REGION);
		StandInLoop.RunFrame();
		Assert.Equal(new[] { "Tighten", "Normal" }, states());
	}
}
