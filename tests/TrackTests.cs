/*
 * Tests the track's side effects during a race. Environmental audio events are recorded to check
 * that each placed tile's sound starts with the tile and ends when it goes. The follow camera's
 * private activeStates list is read by reflection to check that the region event puts Tighten
 * ahead of Normal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class TrackTests : StandInTest
{
	[Fact]
	public void ATilesSoundSourcePlaysOnceTheTileIsPlacedAndEndsWhenTheTileGoes()
	{
		List<string> sent = new List<string>();
		// One recorder serves both events and prefixes each entry with its event type, so starts
		// and ends can be told apart.
		Action<EventParamsInfo> record = epi => sent.Add(epi.eventType + " " + epi.GetString("fileName"));
		F_Event.RegisterEventListener(SPD_AudioLogic.ENVIRONMENTAL_AUDIO, record);
		F_Event.RegisterEventListener(SPD_AudioLogic.END_ENVIRONMENTAL_AUDIO, record);
		SplineMover rider = RaceFromThePreGamePopup();

		// The waterfalls of the three straight tiles placed at the start; the first goes once the
		// rider is on the next tile.
		Assert.Equal(3, sent.Count(s => s == SPD_AudioLogic.ENVIRONMENTAL_AUDIO + " Waterfall"));
		sent.Clear();
		Assert.True(StandInLoop.RunUntil(() => rider.transform.position.z > 200f, 200));
		// The listeners are removed before asserting, so events sent later cannot join the list.
		F_Event.RemoveEventListener(SPD_AudioLogic.ENVIRONMENTAL_AUDIO, record);
		F_Event.RemoveEventListener(SPD_AudioLogic.END_ENVIRONMENTAL_AUDIO, record);
		Assert.Equal(new[] { SPD_AudioLogic.END_ENVIRONMENTAL_AUDIO + " Waterfall" }, sent);
	}

	[Fact]
	public void TheFollowCameraTakesTheTightenStateWhenThePlayerEntersADiveArea()
	{
		RaceFromThePreGamePopup();
		DashFollowCam cam = Object.FindObjectOfType<DashFollowCam>();
		FieldInfo active = typeof(DashFollowCam).GetField("activeStates", BindingFlags.Instance | BindingFlags.NonPublic);
		// Maps each active transition to its goal state's name in list order, so the order of the
		// states is checked as well.
		Func<string[]> states = () => ((List<StateTransition>)active.GetValue(cam)).ConvertAll(s => s.goalState.Name).ToArray();
		Assert.Equal(new[] { "Normal" }, states());

		EventManager.Instance.PostEvent(GameManager.PLAYER_ENTER_TIGHTEN_CAM_REGION);
		StandInLoop.RunFrame();
		Assert.Equal(new[] { "Tighten", "Normal" }, states());
	}
}
