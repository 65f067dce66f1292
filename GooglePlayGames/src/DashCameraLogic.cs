/*
 * Turns gameplay events into camera state changes on a DashFollowCam. OnEnable registers one
 * handler per event name with EventManager, and OnDestroy removes the same set. Most handlers call
 * cam.SetState with a configured state name: true adds that state to the front of the active list
 * and false removes it. Some handlers also set the camera's jump, duck or ramp offset targets, its
 * easing flag or its turning flags. Jump and duck share the isJumping and isDucking flags, so each
 * can see whether the other is in progress.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A plain class rather than a component, so it gets no Unity callbacks; DashFollowCam calls
/// OnEnable and OnDestroy from its own OnEnable and OnDisable.
/// </summary>
public class DashCameraLogic : F_EventListener
{
	private DashFollowCam cam;
	
	/// <summary>
	/// The mega jump names come from DashFollowCam; only MEGA_JUMP_LAND is registered through them,
	/// while anticipation and jump listen on GameManager's names.
	/// </summary>
	public static readonly string MEGA_JUMP_ANTICIPATION = DashFollowCam.MEGA_JUMP_ANTICIPATION;
	public static readonly string MEGA_JUMP_JUMP = DashFollowCam.MEGA_JUMP_JUMP;
	public static readonly string MEGA_JUMP_LAND = DashFollowCam.MEGA_JUMP_LAND;
	/// <summary>
	/// Landing name for cliff jumps; its handler only turns easing back on.
	/// </summary>
	public static readonly string CLIFF_JUMP_LAND = "cliffJump";

	/// <summary>
	/// Static, so shared by every instance for the whole run; in this class only race_start is
	/// written, set to 1 at each race start.
	/// </summary>
	private static Dictionary<string, int> STAT_COLLECTED_DATA_WAIST_UP = new Dictionary<string, int>()
	{ 
		{ "enemy", 0 },
        { "death", 0 },
        { "enemy_killed", 0 },
        { "crashed", 0 },
        { "flipped", 0 },
        { "race_start", 0 },
        { "race_finished", 0 },
        { "race_won", 0 }
	};

	private static Dictionary<string, int> STAT_COLLECTED_DATA_NO_WAIST = new Dictionary<string, int>()
	{ 
		{ "enemy", 0 },
        { "death", 0 }, 
        { "enemy_killed", 0 },
        { "crashed", 0 },
        { "flipped", 0 },
        { "race_start", 0 },
        { "race_finished", 0 },
        { "race_won", 0 }
	};

	// Use this for initialization
	public DashCameraLogic(DashFollowCam cam)
	{
		// Only stores the camera; no handler is registered until OnEnable runs.
		this.cam = cam;
	}

	public void OnEnable()
	{
		// Each registration here has a matching unregister in OnDestroy, and a handler added to
		// one list must go into the other under the same event name.
		EventManager.Instance.RegisterEventListener(GameManager.PLAYER_ENTER_TIGHTEN_CAM_REGION, EnterDiveAreaEvent);
		EventManager.Instance.RegisterEventListener(UpdateStatGroup.DEATH, DeadEvent);
		EventManager.Instance.RegisterEventListener(GameManager.PLAYER_HEIGHT_CHANGE, HeightChangeEvent);
		EventManager.Instance.RegisterEventListener(GameManager.PLAYER_FORCE_HEIGHT_CHANGE, ForceHeightChangeEvent);
		EventManager.Instance.RegisterEventListener(GameManager.JUMP_START, JumpStartEvent);
		EventManager.Instance.RegisterEventListener(GameManager.JUMP_END, JumpEndEvent);
		EventManager.Instance.RegisterEventListener(GameManager.SUPER_JUMP_CANCELED, SuperJumpCanceledEvent);
		EventManager.Instance.RegisterEventListener(GameManager.DUCK_START, DuckStartEvent);
		EventManager.Instance.RegisterEventListener(GameManager.DUCK_END, DuckEndEvent);
		EventManager.Instance.RegisterEventListener(GameManager.MEGA_JUMP_ANTICIPATION, MegaJumpAnticipationEvent);
		EventManager.Instance.RegisterEventListener(GameManager.MEGA_JUMP_JUMP, MegaJumpJumpEvent);
		EventManager.Instance.RegisterEventListener(MEGA_JUMP_LAND, MegaJumpLandEvent);
		EventManager.Instance.RegisterEventListener(CLIFF_JUMP_LAND, CliffJumpLandEvent);
		EventManager.Instance.RegisterEventListener(GameManager.DIVE_START, DiveStartEvent);
		EventManager.Instance.RegisterEventListener(GameManager.DIVE_RECOVERY, DiveRecoveryEvent);
		EventManager.Instance.RegisterEventListener(GameManager.DIVE_END, DiveEndEvent);
		EventManager.Instance.RegisterEventListener(GameManager.BEGIN_TURN, BeginTurnEvent);
		EventManager.Instance.RegisterEventListener(GameManager.END_TURN, EndTurnEvent);
		EventManager.Instance.RegisterEventListener(GameManager.BEGIN_CHANGE_LANE, BeginChangeLaneEvent);
		EventManager.Instance.RegisterEventListener(GameManager.END_CHANGE_LANE, EndChangeLaneEvent);
		EventManager.Instance.RegisterEventListener(GameManager.POWERUP_ACTIVATED, PowerupActivatedEvent);
		EventManager.Instance.RegisterEventListener(GameManager.POWERUP_DEACTIVATED, PowerupDeactivatedEvent);
		EventManager.Instance.RegisterEventListener(GameManager.ACTIVATE_BOOST, ActivateBoost);
		EventManager.Instance.RegisterEventListener(GameManager.DEACTIVATE_BOOST, DeactivateBoost);
		EventManager.Instance.RegisterEventListener(GameManager.RACE_START, RaceStartEvent); // Forcing 2 names because I used different names but they are the same thing
		EventManager.Instance.RegisterEventListener(RacingGameManager.START_RACE, RaceStartEvent);
		EventManager.Instance.RegisterEventListener(GameManager.RACE_END, RaceEndEvent); // Forcing 2 names because I used different names but they are the same thing
		EventManager.Instance.RegisterEventListener(RacingGameManager.END_RACE, RaceEndEvent);
		EventManager.Instance.RegisterEventListener(GoalTape.PLAYER_WON_RACE, PlayerWonRaceEvent);
		EventManager.Instance.RegisterEventListener(GameManager.PLAYER_LOSE_RACE, PlayerLoseRaceEvent);
		EventManager.Instance.RegisterEventListener(GameManager.SWITCH_TO_USER_DATA_STATE, SwitchToUserDataStateEvent);
		EventManager.Instance.RegisterEventListener(GameManager.PREPARE_FOR_GAMEPLAY_STATE, ClearPostRaceCameraEvent);

		EventManager.Instance.RegisterEventListener(GeneralMissionManager.GENERAL_MISSION_SET_COMPLETE, GeneralMissionSetCompleteEvent);
		EventManager.Instance.RegisterEventListener(BossAI.BOSS_DEAD, BossDeadEvent);
		// LEVEL_START goes straight to the camera, which builds its current state and active list
		// there.
		EventManager.Instance.RegisterEventListener(F_Event.LEVEL_START, cam.LoadingFinishedEvent);
	}

	public void OnDestroy()
	{
		// Called from DashFollowCam.OnDisable, and only once the minigame has started.
		EventManager.Instance.UnregisterEventListener(GameManager.PLAYER_ENTER_TIGHTEN_CAM_REGION, EnterDiveAreaEvent);
		EventManager.Instance.UnregisterEventListener(UpdateStatGroup.DEATH, DeadEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.PLAYER_HEIGHT_CHANGE, HeightChangeEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.PLAYER_FORCE_HEIGHT_CHANGE, ForceHeightChangeEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.JUMP_START, JumpStartEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.JUMP_END, JumpEndEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.SUPER_JUMP_CANCELED, SuperJumpCanceledEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.DUCK_START, DuckStartEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.DUCK_END, DuckEndEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.MEGA_JUMP_ANTICIPATION, MegaJumpAnticipationEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.MEGA_JUMP_JUMP, MegaJumpJumpEvent);
		EventManager.Instance.UnregisterEventListener(MEGA_JUMP_LAND, MegaJumpLandEvent);
		EventManager.Instance.UnregisterEventListener(CLIFF_JUMP_LAND, CliffJumpLandEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.DIVE_START, DiveStartEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.DIVE_END, DiveEndEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.DIVE_RECOVERY, DiveRecoveryEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.BEGIN_TURN, BeginTurnEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.END_TURN, EndTurnEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.BEGIN_CHANGE_LANE, BeginChangeLaneEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.END_CHANGE_LANE, EndChangeLaneEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.POWERUP_ACTIVATED, PowerupActivatedEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.POWERUP_DEACTIVATED, PowerupDeactivatedEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.ACTIVATE_BOOST, ActivateBoost);
		EventManager.Instance.UnregisterEventListener(GameManager.DEACTIVATE_BOOST, DeactivateBoost);
		EventManager.Instance.UnregisterEventListener(GameManager.RACE_START, RaceStartEvent);
		EventManager.Instance.UnregisterEventListener(RacingGameManager.START_RACE, RaceStartEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.RACE_END, RaceEndEvent);
		EventManager.Instance.UnregisterEventListener(RacingGameManager.END_RACE, RaceEndEvent);
		EventManager.Instance.UnregisterEventListener(GoalTape.PLAYER_WON_RACE, PlayerWonRaceEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.PLAYER_LOSE_RACE, PlayerLoseRaceEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.SWITCH_TO_USER_DATA_STATE, SwitchToUserDataStateEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.PREPARE_FOR_GAMEPLAY_STATE, ClearPostRaceCameraEvent);

		EventManager.Instance.UnregisterEventListener(GeneralMissionManager.GENERAL_MISSION_SET_COMPLETE, GeneralMissionSetCompleteEvent);
		EventManager.Instance.UnregisterEventListener(BossAI.BOSS_DEAD, BossDeadEvent);
		EventManager.Instance.UnregisterEventListener(F_Event.LEVEL_START, cam.LoadingFinishedEvent);
	}

	#region EventListeners
	// Event dedicated to telling cam to move in at a higher speed.
	private void EnterDiveAreaEvent(EventParamsInfo epi)
	{
		// true adds Tighten to the front of the active states.
		cam.SetState("Tighten",true);
	}
	
	// Called when Player has collided with a tagged obstacle
	public void DamageEvent(EventParamsInfo epi)
	{
		// Not registered in OnEnable, so it runs only when called directly; the Hit animation
		// plays only for a plain obstacle hit.
		PlayerTakeDamageParamInfo droneTro =  epi as PlayerTakeDamageParamInfo;

		// Check to see if drone hit the obstacle tagged as an obstacle
		// Wrapping in a if statement for safety in case something does not specify that it is an EnemyObstacle but is used as one
		if( droneTro.enemyObstacle != null && droneTro.enemyObstacle.obstacleData.obstacleType == ObstacleSystem.OBSTACLE_OBSTACLE )
		{
			cam.PlayAnimation("Hit");
		}
	}
	
	// Called when the player dies, Currently being handled elsewhere
	private void DeadEvent(EventParamsInfo epi)
	{
	}
	
	// Called when player moves in z coordinates
	private void HeightChangeEvent(EventParamsInfo epi)
	{
		// false removes the heightChangeTransition state from the active list.
		cam.SetState("heightChangeTransition",false);
	}
	
	private void ForceHeightChangeEvent(EventParamsInfo epi)
	{
		// A forced height change has the same camera effect as an ordinary one.
		cam.SetState("heightChangeTransition",false);
	}

	// Called when player jumps.  
	private void JumpStartEvent(EventParamsInfo epi)
	{
		// The flag is read by the duck handlers; FixedUpdate eases the jump offset toward this
		// target by 0.7% of the gap per step.
		cam.isJumping = true;
		cam.SetJumpOffset(cam.jumpDampeningFactor);
		// Whichever of jump or duck starts first removes NormalLook; the second sees the other
		// flag set and leaves the list alone.
		if(!cam.isDucking)
		{
			cam.SetState("NormalLook",false);
		}
	}
	
	// Called when player lands from jump.
	private void JumpEndEvent(EventParamsInfo epi)
	{
		cam.isJumping = false;
		cam.SetJumpOffset(0.0f);
		// Landing removes the Normal state, and the offset eases back toward 0.
		cam.SetState("Normal",false);
	}
	
	private void SuperJumpCanceledEvent(EventParamsInfo epi)
	{
		// A cancelled super jump ends as a mega jump's landing does, and the jump offset goes.
		cam.isJumping = false;
		cam.SetJumpOffset(0.0f);
		MegaJumpLandEvent(epi);
	}
	
	// Called when player ducks.
	private void DuckStartEvent(EventParamsInfo epi)
	{
		// Mirrors the jump handler, using the duck flag and offset.
		cam.isDucking = true;
		cam.SetDuckOffset(cam.duckDampeningFactor);
		if(!cam.isJumping)
		{
			cam.SetState("NormalLook",false);
		}
	}
	
	// Called when player finishes ducking.
	private void DuckEndEvent(EventParamsInfo epi)
	{
		// Like the jump landing, this removes Normal whether or not a jump is still in progress.
		cam.isDucking = false;
		cam.SetDuckOffset(0.0f);
		cam.SetState("Normal",false);
	}

	// Called when player jumps into mid air!
	private void MegaJumpAnticipationEvent(EventParamsInfo epi)
	{
		cam.isJumping = true;
		cam.SetJumpOffset(cam.jumpDampeningFactor);
		// The duck offset target is cleared, but isDucking stays as it is.
		if(cam.isDucking)
		{
			cam.SetDuckOffset(0);
		}
		// A hard set makes both the current and the target ramp offset 0 at once, with no easing.
		cam.HardSetRampOffset(0);
		cam.NIS_Cam.gameObject.SetActive(false);
		// With a timeout of 0.5, SetState adds a copy of BossDeadTransition that expires after
		// about 0.5 seconds of fixed-step time.
		cam.SetState("BossDeadTransition",true,.5f);
	}

	// Called when player jumps up into the Mega Jump!
	private void MegaJumpJumpEvent(EventParamsInfo epi)
	{
		cam.NIS_Cam.gameObject.SetActive(true);
		cam.HardSetRampOffset(0);
		cam.SetJumpOffset(cam.jumpDampeningFactor);
		// The timeout is ignored when removing, so this only drops BossAI.
		cam.SetState("BossAI",false, 2.5f);
		// IntroTransition goes in as a copy that expires after 2.5 seconds; CloseRear is then
		// removed.
		cam.SetState("IntroTransition",true,2.5f);
		cam.SetState("CloseRear", false);
	}

	// Called when player lands from mega jump
	private void MegaJumpLandEvent(EventParamsInfo epi)
	{
		// Hides the NIS camera that the jump phase showed and resets the ramp offset at once.
		cam.NIS_Cam.gameObject.SetActive(false);
		cam.HardSetRampOffset(0);
		cam.SetEase(true);
	}

	private void CliffJumpLandEvent(EventParamsInfo epi)
	{
		// Turns easing back on without changing any state.
		cam.SetEase(true);
	}

	// Called when player passes through diving region.
	// Disable Attack state camera.
	private void DiveStartEvent(EventParamsInfo epi)
	{
		cam.SetState("Attack",false);
		// Easing stays off until a later handler turns it back on.
		cam.SetEase(false);
	}
	
	// Called when player presses duck but needs to wait for camera to finish attack;
	private void DiveRecoveryEvent(EventParamsInfo epi)
	{
		// The attack camera is let go, and easing comes back for the recovery.
		cam.SetState("Attack",false);
		cam.SetEase(true);
	}

	// Called when player stops passing through diving region.
	// Enable Normal state camera and unrotate.
	private void DiveEndEvent(EventParamsInfo epi)
	{
		cam.SetEase(true);
		cam.SetState("Normal",true);
	}
	
	// Called when player swiped left or right, but starts turn.
	private void BeginTurnEvent(EventParamsInfo epi)
	{
		// Both flags are cleared first, so only the new direction ends up set.
		cam.turningLeft  = false;
		cam.turningRight = false;

		TurnParamInfo info = epi as TurnParamInfo;

		// Only a positive transfer counts as right; zero or negative takes the left branch, so a
		// transfer of 0.0 is a left turn.
		if( info.transfer > 0.0f )
		{
			cam.turningRight = true;
			// Turning right removes the right banking state and the opposite lane-change state.
			cam.SetState("TurnRightBanking",false);
			cam.SetState("ChangeLeftLane", false);
		}
		else
		{
			cam.turningLeft = true;
			cam.SetState("TurnLeftBanking",false);
			cam.SetState("ChangeRightLane",false);
		}
	}
	
	// Called when player finishes turning left or right.
	private void EndTurnEvent(EventParamsInfo epi)
	{
		// With the Regis2 glider selected, turn end changes nothing, so the flags and states set
		// at turn start remain.
		if(UserDataManager.Instance.UserData.Gliders.CurrentGlider != GliderData.GliderType.Regis2)
		{
			cam.turningLeft  = false;
			cam.turningRight = false;
			// Both banking states are added back; each add puts its state at the front, so
			// TurnRightBanking ends up first.
			cam.SetState("TurnLeftBanking",true);
			cam.SetState("TurnRightBanking",true);

			cam.SetState("ChangeRightLane", false);
			cam.SetState("ChangeLeftLane", false);
		}
	}
	
	// Called when player swiped left or right, but starts lane change.
	private void BeginChangeLaneEvent(EventParamsInfo epi)
	{
		// With Regis2 the turning flags survive a lane change.
		if(UserDataManager.Instance.UserData.Gliders.CurrentGlider != GliderData.GliderType.Regis2)
		{
			cam.turningLeft  = false;
			cam.turningRight = false;
		}
		
		TurnParamInfo info = epi as TurnParamInfo;

		// Same sign rule as turns: only a positive transfer counts as right.
		if( info.transfer > 0.0f )
		{
			cam.SetState("ChangeRightLane",false);
		}
		else
		{
			cam.SetState("ChangeLeftLane",false);
		}

		// SwitchLane is removed for either direction and added back in EndChangeLaneEvent.
		cam.SetState("SwitchLane",false);
	}
	
	// Called when player finishes switching lanes.
	private void EndChangeLaneEvent(EventParamsInfo epi)
	{
		cam.turningLeft  = false;
		cam.turningRight = false;
		// Re-adding SwitchLane puts it at the front of the active list.
		cam.SetState("SwitchLane",true);
		cam.SetEase (true);
	}
	
	private void PowerupActivatedEvent(EventParamsInfo epi)
	{
		// GravityOff is removed while a power-up is active and added back when it ends.
		cam.SetState("GravityOff",false);
	}
	
	private void PowerupDeactivatedEvent(EventParamsInfo epi)
	{
		// Adding a state whose camState flag is already active replaces that entry, so repeated
		// adds of GravityOff here and in the race handlers never stack.
		cam.SetState("GravityOff",true);
	}
	
	private void ActivateBoost(EventParamsInfo epi)
	{
		// Same pattern as the power-up: boost start removes BoostActive, and boost end adds it
		// back.
		cam.SetState("BoostActive", false);
	}

	private void DeactivateBoost(EventParamsInfo epi)
	{
		cam.SetState("BoostActive", true);
	}

	private void RaceStartEvent(EventParamsInfo epi)
	{
		// Removes BeginRace and turns the camera's high-pass filter back on, as
		// ClearPostRaceCameraEvent also does.
		cam.SetState("BeginRace",false);
		cam.ReactivateHighPassFilter();
		// Records in the static table that a race has started.
		STAT_COLLECTED_DATA_WAIST_UP["race_start"] = 1;
	}
	
	private void RaceEndEvent(EventParamsInfo epi)
	{
		// Race end, win and loss each add GravityOff and remove their own state: EndRace,
		// VictoryDance or LossDance.
		cam.SetState ("GravityOff", true);
		cam.SetState("EndRace",false);
	}
	
	private void PlayerWonRaceEvent(EventParamsInfo epi)
	{
		cam.SetState("GravityOff",true);
		cam.SetState("VictoryDance",false);
	}
	
	private void PlayerLoseRaceEvent(EventParamsInfo epi)
	{
		cam.SetState("GravityOff",true);
		cam.SetState("LossDance",false);
	}
	
	private void SwitchToUserDataStateEvent(EventParamsInfo epi)
	{
		cam.SetState("GravityOff", true);
	}

	private void ClearPostRaceCameraEvent(EventParamsInfo epi)
	{
		// Stops the camera animator and returns its object to zero local offset and identity
		// rotation, so no post-race pose carries into the next gameplay.
		cam.camAnimator.Stop();
		cam.camAnimator.gameObject.transform.localPosition = new Vector3();
		cam.camAnimator.gameObject.transform.localRotation = Quaternion.identity;
		cam.ReactivateHighPassFilter();
	}

	private void GeneralMissionSetCompleteEvent(EventParamsInfo epi)
	{
		// Removes the state kept for a completed mission set.
		cam.SetState("GeneralMissionSetCompleteState", false);
	}

	private void BossDeadEvent(EventParamsInfo epi)
	{
		// Removes both BossDead and GravityOff when the boss dies.
		cam.SetState("BossDead",false);
		cam.SetState("GravityOff",false);
	}
	#endregion
}
