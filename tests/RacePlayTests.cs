using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RacePlayTests : StandInTest
{
	/// <summary>
	/// The player's racer in a race started from the pre-game popup, riding.
	/// </summary>
	private static TrackGlidewing RacingPlayer()
	{
		return RaceFromThePreGamePopup().GetComponent<TrackGlidewing>();
	}

	/// <summary>
	/// A rival of that tag riding the spline at 30 from z.
	/// </summary>
	private static TrackGlidewing Racer(string tag, Spline spline, float z)
	{
		GameObject racer = new GameObject(tag);
		racer.tag = tag;
		racer.AddComponent<BoxCollider>();
		racer.AddComponent<SplineMover>();
		TrackGlidewing glidewing = racer.AddComponent<TrackGlidewing>();
		StandInLoop.RunFrame();
		SplineMover mover = racer.GetComponent<SplineMover>();
		mover.SnapToNode(spline, 0, 1, 0f);
		racer.transform.position = new Vector3(0f, 0f, z);
		mover.SetTargetSpeed(30f);
		mover.ForceTargetSpeed();
		return glidewing;
	}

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
		SplineMover mover = RacingPlayer().GetComponent<SplineMover>();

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
	public void ABoostingRacerSmashesABreakableObstacleAndOnceTheBoostEndsIsHitByOne()
	{
		// No shipped racer carries a boost (nothing in the game turns one on), so a rival does.
		TrackGlidewing racer = Racer(DashConstants.AI, RacingPlayer().GetComponent<SplineMover>().currentSpline, 40f);
		GameObject carried = new GameObject("boost");
		carried.transform.parent = racer.transform;
		BoostWeapon boost = carried.AddComponent<BoostWeapon>();
		Obstacle[] breakables = new Obstacle[2];
		for (int i = 0; i < 2; i++)
		{
			breakables[i] = new GameObject("Breakable" + i).AddComponent<Obstacle>();
			breakables[i].Breakable = true;
		}
		StandInLoop.RunFrame();
		Collider body = racer.GetComponent<Collider>();

		boost.ActivateWeapon(1f);
		Assert.Equal(1, Count(Obstacle.BREAKER_OBSTACLE_SMASH_EVENT, () => breakables[0].SendMessage("OnTriggerEnter", body)));

		boost.TurnOffPowerUp();
		Assert.Equal(1, Count(DashConstants.GLIDER_TAKE_DAMAGE, () => breakables[1].SendMessage("OnTriggerEnter", body)));
	}

	[Fact]
	public void AMissileFiredAtARacerReachesItAndSlowsIt()
	{
		TrackGlidewing shooter = RacingPlayer();
		TrackGlidewing target = Racer(DashConstants.AI, shooter.GetComponent<SplineMover>().currentSpline, 40f);

		shooter.GetComponentInChildren<MissileLauncher>().FireMissile(shooter);
		DashMissile missile = Object.FindObjectOfType<DashMissile>();
		missile.definition.relativeSpeed = 2f;
		missile.definition.explodeOnCollision = true;
		for (int frame = 0; frame < 300 && missile.transform.position.z < target.transform.position.z; frame++)
			StandInLoop.RunFrame();
		Assert.True(missile.transform.position.z >= target.transform.position.z);

		int hits = Count(DashMissile.MISSILE_HIT_EVENT, () => missile.SendMessage("OnTriggerEnter", target.GetComponent<Collider>()));

		Assert.Equal(1, hits);
		Assert.Equal(0f, target.GetComponent<SplineMover>().speed);
		Assert.NotEqual(0f, shooter.GetComponent<SplineMover>().speed);
		Assert.False(missile.gameObject.activeSelf);
	}

	[Fact]
	public void AFilledAttackerAbilityFiresFromTheRaceScreensButtonAndEmpties()
	{
		PlayerPrefs.SetInt("RacerAbilityIndex0", (int)ClassAbility.AbilityTypes.AttackerAbilityClass);
		TrackGlidewing player = RacingPlayer();
		Transform indicator = F_StateManager.self.StateList["Panel_Race"].transform.Find("ActiveIndicator");
		GameObject filled = indicator.Find("filledEffect").gameObject;
		F_Button button = indicator.Find("button").GetComponent<F_Button>();

		button.Click();
		StandInLoop.RunFrame();
		Assert.Null(Object.FindObjectOfType<DashMissile>());

		F_EventManager.SendEvent(AttackerAbilityClass.FILL_ABILITY, new EventParamsInfo(0.5) { sender = player.gameObject });
		StandInLoop.RunFrame();
		Assert.False(filled.activeSelf);
		F_EventManager.SendEvent(AttackerAbilityClass.FILL_ABILITY, new EventParamsInfo(0.5) { sender = player.gameObject });
		StandInLoop.RunFrame();
		Assert.True(filled.activeSelf);

		button.Click();
		StandInLoop.RunFrame();

		DashMissile missile = Object.FindObjectOfType<DashMissile>();
		Assert.NotNull(missile);
		Assert.True(missile.gameObject.activeSelf);
		Assert.Equal(DashConstants.AI, missile.targetTag);
		Assert.False(filled.activeSelf);
		Assert.Equal(1, RunInfo.attacksUsed);
	}
}
