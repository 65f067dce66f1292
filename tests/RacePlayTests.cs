using UnityEngine;
using Xunit;

public class RacePlayTests : StandInTest
{
	private static int Count(string eventName, System.Action act)
	{
		int sent = 0;
		System.Action<EventParamsInfo> count = epi => sent++;
		F_Event.RegisterEventListener(eventName, count);
		act();
		F_Event.RemoveEventListener(eventName, count);
		return sent;
	}

	[Fact]
	public void AnObstacleRiddenIntoKnocksTheRacersSpeedAndItIsBackUpToSpeedInTime()
	{
		SplineMover mover = RaceFromThePreGamePopup();

		// The ramp tile's obstacle, at 540.
		Assert.True(StandInLoop.RunUntil(() => mover.transform.position.z > 520f, 400));
		int damage = Count(DashConstants.GLIDER_TAKE_DAMAGE, () => Assert.True(StandInLoop.RunUntil(() => mover.speed < 5f, 30)));
		Assert.Equal(1, damage);
		Assert.InRange(mover.transform.position.z, 535f, 541f);

		// The stumble is over in time, and the obstacle is not hit twice.
		Assert.Equal(0, Count(DashConstants.GLIDER_TAKE_DAMAGE, () => StandInLoop.RunFrames(150)));
		Assert.Equal(TrackGlidewing.FATHOM_SCALE, mover.speed, 0);
	}

	[Fact]
	public void TheAttackerEquippedInItsSlotIsFilledByTheMissilePickupAndFiresFromTheRaceScreensButton()
	{
		// The attacker is equipped in its slot, as the equip screen's slot does it; the choice is
		// kept, and the race after a restart builds it.
		StartGame();
		FE_AbilitySlot slot = Object.Instantiate(Resources.Load<FE_AbilitySlot>("FE_AbilitySlot"));
		slot.ability = ClassAbilityData.ATTACKER;
		StandInLoop.RunFrame();
		slot.transform.Find("equipButton").GetComponent<F_Button>().Click();
		Restart();
		OpenFirstNode(false).transform.Find("playButton").GetComponent<F_Button>().Click();
		Transform rider = GameManager.Instance.mPlayer.transform;
		Transform indicator = F_StateManager.self.StateList["Panel_Race"].transform.Find("ActiveIndicator");
		GameObject filled = indicator.Find("filledEffect").gameObject;
		F_Button button = indicator.Find("button").GetComponent<F_Button>();

		// Empty, it fires nothing.
		StandInLoop.RunFrames(3);
		button.Click();
		StandInLoop.RunFrame();
		Assert.Null(Object.FindObjectOfType<DashMissile>());
		Assert.False(filled.activeSelf);

		// The ramp tile's missile pickup, at 500, fills it.
		Assert.True(StandInLoop.RunUntil(() => filled.activeSelf, 400));
		Assert.InRange(rider.position.z, 495f, 505f);
		button.Click();
		StandInLoop.RunFrame();

		DashMissile missile = Object.FindObjectOfType<DashMissile>();
		Assert.NotNull(missile);
		Assert.True(missile.gameObject.activeSelf);
		Assert.False(filled.activeSelf);
		Assert.Equal(1, RunInfo.attacksUsed);
	}
}
