/*
 * Plays the game's sound effects and background music in response to game events. Start registers
 * handlers on the shared eventManager, each keyed by a string constant. Most handlers pass a
 * single sound name to GenericSFX. Others build a SoundInfo_Game for SPD_AudioManager, or send
 * HANDLE_SOUND_PLAY_3D to attach a looping sound to a GameObject. Those loops are later stopped or
 * warned about by finding a child Transform under the same name. Fields shared across handlers
 * track the run: gamePlaying, inMegaJump, the cached toggle states, engineLoopVolume,
 * highPassRefCount and the coin counter. Unity runs Awake before Start, so the environmental name
 * list and cached prefs are ready before any event arrives.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class SPD_AudioLogic : AudioLogic {

	/// <summary>
	/// Event-type strings are matched as keys by the event manager, and those passed to AddListener
	/// in Start route to handlers in this class. Changing a value here changes which sent events
	/// reach those handlers.
	/// </summary>
	public const string ACTIVATE_SHIELD = "activeShield";
	public const string DEACTIVATE_SHIELD = "deactiveShield";
	public const string PURCHASE_UPGRADE = "purchaseUpgrade";
	public const string COSTUME_CHANGE = "costumeChange";
	public const string DESTROYED_SHIELD = "destroyedShield";
	public const string GENERIC_BUTTON_PRESS = "genericButtonPress";
	public const string GLIDER_RESTART_ACCEL = "gliderRestartAccel";
	public const string PLAY_GAMEPLAY_MUSIC = "playGameplayMusic";
	public const string GLIDER_HIT_GROUND = "gliderHitGround";
	public const string GLIDER_HIT_WATER = "gliderHitWater";
	public const string COUNTDOWN = "countdown";
	public const string SAVEME_COUNTDOWN = "savemeCountdown";
	public const string MUS_SETTING = "musSetting";
	public const string SFX_SETTING = "sfxSetting";
	public const string GENERIC_WINDOW_OPEN = "genericWindowOpen";
	public const string GENERIC_WINDOW_CLOSED = "genericWindowClosed";
	public const string START_GAME = "startGame";
	public const string ADD_BUTTON_SFX = "addButtonSFX";
	public const string HIGHSCORE_APPLAUSE = "highscoreApplause";
	public const string ENTERED_HANGER = "enteredHanger";
	public const string FIRED_PROJECTILE = "firedProjectile";
	public const string PROJECTILE_COLLISION = "projectileCollision";
	public const string START_SCROLL = "startScroll";
	public const string STOP_SCROLL = "stopScroll";
	public const string ARMOR_DESTROYED = "armorDestroyed";
	public const string ARMOR_DEDUCTION = "armorDeducted";
	public const string MEGA_JUMP = "megaJump";
	public const string COMPLETED_CHALLENGE_OR_MISSION = "completedChallengeOrMission";
	public const string ACHIEVEMENT_COMPLETED = "achievementCompleted";
	public const string GENERAL_MISSION_SET_COMPLETED = "generalMissionSetCompleted";
	public const string GENERAL_MISSION_COMPLETED = "generalMissionCompleted";
	public const string STORY_MISSION_COMPLETED = "storyMissionCompleted";
	public const string CHALLENGE_PROGRESS = "challengeProgress";
	public const string CHALLENGE_COMPLETED = "challengeCompleted";
	public const string STORY_SET_COMPLETED = "storySetComplete";
	public const string AMBIANCE_EVENT = "ambianceEvent";
	public const string CHARACTER_COLLISION = "characterCollision";
	public const string ENVIRONMENTAL_AUDIO = "enviornmental_Audio";
	public const string END_ENVIRONMENTAL_AUDIO = "end_environmental_audio";
	public const string KNOCKED_OFF_EVENT_AUDIO = "knocked_off_event_audio";
	public const string LEVEL_END_AUDIO = "level_end_audio";
	public const string LOSE_FOCUS = "loseFocus";
	public const string REGAIN_FOCUS = "regainFocus";
	public const string GATE_BOOST_START = "gateBoostStart";
	public const string GATE_BOOST_END = "gateBoostEnd";
	public const string STOP_ALL_MUSIC = "STOP_ALL_MUSIC";
	public const string CHANGE_BACKGROUND_MUSIC = "changeBackgroundMusic";
	public const string CHANGE_BACKGROUND_MUSIC_FOR_TRACK = "changeBackgroundMusicForTrack";
	public const string CHANGE_BACKGROUND_MUSIC_WITH_CURVE = "changeBackgroundMusicWithCurve";
	public const string SET_HIGH_PASS_FILTER = "setHighPassFilter";
	public const string OVERRIDE_HIGH_PASS_FILTER = "overrideHighPassFilter";
	public const string START_ENGINE_LOOP = "startEngineLoop";
	public const string STOP_ENGINE_LOOP = "stopEngineLoop";

	public const string CHALLENGE_REWARD = "challengeReward";
	public const string RESET_VOLUMES = "resetVolumes";
	public const string LANE_CHANGING = "laneChanging";
	public const string BOOST_FAILED = "boostFailed";
	public const string SHOT_FAILED = "shotFailed";
	public const string MAGNET_END = "magnetEnd";
	public const string WARN_POWERUP_ENDING = "warnPowerupEnding";

    public const string BOOST_ENDING = "BOOST_ENDING";
	public const string GLIDER_FLY_IN = "GLIDER_FLY_IN";
	public const string GLIDER_SCROLL_START = "GLIDER_SCROLL_START";
	public const string GLIDER_SCROLL_END = "GLIDER_SCROLL_END";
	public const string TOGGLE_CHANGED = "AUDIO_TOGGLE_CHANGED";
	public const string COMIC_PAGE_TURNED = "COMIC_PAGE_TURNED";
	public const string LEVELUP_SLAM = "LEVELUP_SLAM";
	public const string REWARD_SLAM = "REWARD_SLAM";
	public const string ABILITY_REFILLED = "ABILITY_REFILLED";

	/**
	 * Music
	 **/
	public const string MUS_HANGER = "mus_hanger";
	public const string MUS_SUMMARY = "mus_summary"; // loop
	public const string MUS_BENDINGGRASSLANDS = "mus_bendinggrasslands";
	public const string MUS_BENDINGGRASSLANDS_CAVE = "mus_bendinggrasslands_cave";
	public const string MUS_BG_RACE = "mus_bg_race"; // loop
	public const string MUS_BG_BOSS = "mus_bg_boss";
	public const string MUS_PINEPOINT = "mus_pinepoint";
	public const string MUS_TOPPLINGREEDS = "mus_topplingreeds";
	public const string MUS_SHIFTINGSANDS = "mus_shiftingsands";
	public const string MUS_THEPEAKS = "mus_thepeaks";
	public const string MUS_TOPPINGREEDS_RACE = "mus_topplingreeds_race";
	public const string MUS_PINEPOINT_RACE = "mus_pinepoint_race";
	public const string MUS_SHIFTINGSANDS_RACE = "mus_shiftingsands_race";

	/**
	 * Ambience
	 **/
	public const string AMB_JUNGLE_LOOP = "amb_jungle_loop";

	/**
	 * SPD sounds
	 **/
	public const string SPD_CRASH = "spd_crash";
	public const string SPD_GEARS = "spd_gears";

	/**
	 * Glider Lane Change sounds
	 **/
	public const string SFX_GLIDER_LANECHANGE_01 = "sfx_glider_lanechange_01";
	public const string SFX_GLIDER_LANECHANGE_02 = "sfx_glider_lanechange_02";
	public const string SFX_GLIDER_LANECHANGE_03 = "sfx_glider_lanechange_03";
	public const string SFX_GLIDER_LANECHANGE_04 = "sfx_glider_lanechange_04";
	public const string SFX_GLIDER_LANECHANGE_05 = "sfx_glider_lanechange_05";
	public const string SFX_GLIDER_LANECHANGE_06 = "sfx_glider_lanechange_06";

	/**
	 * Coin Get sounds
	 **/
	public const string SFX_COLLECT_COIN_01 = "sfx_collect_coin_01";
	public const string SFX_COLLECT_COIN_02 = "sfx_collect_coin_02";
	public const string SFX_COLLECT_COIN_03 = "sfx_collect_coin_03";
	public const string SFX_COLLECT_COIN_04 = "sfx_collect_coin_04";
	public const string SFX_COLLECT_COIN_05 = "sfx_collect_coin_05";
	public const string SFX_COLLECT_COIN_06 = "sfx_collect_coin_06";
	public const string SFX_COLLECT_COIN_07 = "sfx_collect_coin_07";
	public const string SFX_COLLECT_COIN_08 = "sfx_collect_coin_08";
	public const string SFX_COLLECT_COIN_09 = "sfx_collect_coin_09";
	public const string SFX_COLLECT_COIN_10 = "sfx_collect_coin_10";
	public const string SFX_COLLECT_COIN_11 = "sfx_collect_coin_11";
	public const string SFX_COLLECT_COIN_12 = "sfx_collect_coin_12";
	public const string SFX_COLLECT_COIN_13 = "sfx_collect_coin_13";
	public const string SFX_COLLECT_COIN_14 = "sfx_collect_coin_14";
	public const string SFX_COLLECT_COIN_15 = "sfx_collect_coin_15";
	public const string SFX_COLLECT_COIN_16 = "sfx_collect_coin_16";
	public const string SFX_COLLECT_COIN_17 = "sfx_collect_coin_17";
	public const string SFX_COLLECT_COIN_18 = "sfx_collect_coin_18";
	public const string SFX_COLLECT_COIN_19 = "sfx_collect_coin_19";
	public const string SFX_COLLECT_COIN_20 = "sfx_collect_coin_20";

	/// <summary>
	/// The doubled-coin names follow the same 01 to 20 numbering, but OnCoinCollected builds only
	/// the plain coin names above.
	/// </summary>
	public const string SFX_COLLECT_COIN2X_01 = "sfx_collect_coin_2x_01";
	public const string SFX_COLLECT_COIN2X_02 = "sfx_collect_coin_2x_02";
	public const string SFX_COLLECT_COIN2X_03 = "sfx_collect_coin_2x_03";
	public const string SFX_COLLECT_COIN2X_04 = "sfx_collect_coin_2x_04";
	public const string SFX_COLLECT_COIN2X_05 = "sfx_collect_coin_2x_05";
	public const string SFX_COLLECT_COIN2X_06 = "sfx_collect_coin_2x_06";
	public const string SFX_COLLECT_COIN2X_07 = "sfx_collect_coin_2x_07";
	public const string SFX_COLLECT_COIN2X_08 = "sfx_collect_coin_2x_08";
	public const string SFX_COLLECT_COIN2X_09 = "sfx_collect_coin_2x_09";
	public const string SFX_COLLECT_COIN2X_10 = "sfx_collect_coin_2x_10";
	public const string SFX_COLLECT_COIN2X_11 = "sfx_collect_coin_2x_11";
	public const string SFX_COLLECT_COIN2X_12 = "sfx_collect_coin_2x_12";
	public const string SFX_COLLECT_COIN2X_13 = "sfx_collect_coin_2x_13";
	public const string SFX_COLLECT_COIN2X_14 = "sfx_collect_coin_2x_14";
	public const string SFX_COLLECT_COIN2X_15 = "sfx_collect_coin_2x_15";
	public const string SFX_COLLECT_COIN2X_16 = "sfx_collect_coin_2x_16";
	public const string SFX_COLLECT_COIN2X_17 = "sfx_collect_coin_2x_17";
	public const string SFX_COLLECT_COIN2X_18 = "sfx_collect_coin_2x_18";
	public const string SFX_COLLECT_COIN2X_19 = "sfx_collect_coin_2x_19";
	public const string SFX_COLLECT_COIN2X_20 = "sfx_collect_coin_2x_20";

	/**
	 * Boost Pad
	 **/
	public const string SPD_BOOSTFILLED = "spd_boostfilled";
	public const string SPD_BOOSTPAD = "spd_boostpad";
	public const string SFX_ITEM_BOOST_START = "sfx_item_boost_start";

	/**
	 * Field Sounds
	 **/
	public const string SFX_FIELD_SPIKE_LOOP = "sfx_field_spike_loop";

	/**
	 * Glider sounds
	 **/
	public const string SFX_GLIDER_DESTROY = "sfx_glider_destroy";

	/**
	 * UI Sounds
	 **/
	public const string UI_BUTTON_PRESS = "ui_button_press";
	public const string UI_PURCHASE = "spd_coincollect";

	/**
	 * Field Sounds
	 **/
	public const string SFX_FIELD_PASS = "sfx_field_pass";

	/**
	 * Item Sounds
	 **/
	public const string SFX_ITEM_BOOST_LOOP = "sfx_item_boost_loop";
	public const string SFX_ITEM_BOOST_STOP = "sfx_item_boost_stop";
	public const string SFX_BOOST_RUNNING_DOWN = "sfx_boost_running_down";
	public const string SFX_ITEM_MISSILE_LAUNCH = "sfx_item_missile_launch";

	/**
	 * Field Sounds
	 **/
	public const string SFX_FIELD_CHEVRON = "sfx_field_chevron";

	/**
	 * Glider sounds
	 **/
	public const string SFX_GLIDER_BUMP = "sfx_glider_bump";
	public const string SFX_GLIDER_RESTART = "sfx_glider_restart";

	/**
	 * Item Shield Sounds
	 **/
	public const string SFX_ITEM_SHIELD_STOP = "sfx_item_shield_stop";
	public const string SFX_ITEM_SHIELD_START = "sfx_item_shield_start";
	public const string SFX_ITEM_SHIELD_LOOP = "sfx_item_shield_loop";
	public const string SFX_ITEM_SHIELD_DESTROY = "sfx_item_shield_destroy";

	/**
	 * Item Upgrade
	 **/
	public const string SFX_PURCHASE_SPEED = "sfx_purchase_speed";
	public const string SFX_PURCHASE_ARMOR = "sfx_purchase_armor";
	public const string SFX_PURCHASE_BOOST = "sfx_purchase_boost";

	/**
	 * Glider Purchased
	 **/
	public const string SFX_PURCHASE_GLIDER = "sfx_purchase_glider";

	/**
	 * Store Sounds
	 **/
	public const string UI_PURCHASE_ITEM = "ui_purchase_item";
	public const string UI_COSTUMECHANGE = "ui_costumechange";

	/**
	 * Glider Sounds
	 **/
	public const string SFX_GLIDER_RESTART_ACCEL = "sfx_glider_restart_accel";
	public const string SFX_GLIDER_JUMP = "sfx_glider_jump";
	public const string SFX_GLIDER_LAND_GROUND = "sfx_glider_land_ground";
	public const string SFX_GLIDER_LAND_GROUND_HARD = "sfx_glider_land_ground_hard";

	/**
	 * Field Sounds
	 **/
	public const string SFX_FIELD_COUNTDOWN = "sfx_field_countdown";
	public const string SFX_FIELD_COUNTDOWN_3 = "sfx_field_countdown_3";

	/**
	 * Item Save Me Pickup
	 **/
	public const string SFX_SAVEME_COUNTDOWN = "sfx_saveme_countdown";

	/**
	 * Item Coin 2X
	 **/
	public const string SFX_ITEM_COIN2X = "sfx_item_coin2x";

	/**
	 * Field Level 1.1 Obstacle Crane Grab
	 **/
	public const string SFX_CRANE_HYDROLICS = "sfx_crane_hydrolics";

	/**
	 * Field Level 1.1 Obstacle Log Jump
	 **/
	public const string SFX_LOG_JUMP = "sfx_log_jump";

	/**
	 * Field Level 1.1 Obstacle Log Duck
	 **/
	public const string SFX_LOG_DUCK = "sfx_log_duck";

	/**
	 * Field Level 1.1 Obstacle Landslide
	 **/
	public const string SFX_LANDSLIDE = "sfx_landslide";

	/**
	 * Field Level 1.2 Obstacle River Current
	 **/
	public const string SFX_RIVER_LOOP = "sfx_river_loop";

	/**
	 * Field Level 1.2 Obstacle Waterfall
	 **/
	public const string SFX_FIELD_WATERFALL_LOOP = "sfx_field_waterfall_loop";

	/**
	 * Field Level 1.2 Obstacle Gate Breaker
	 **/
	public const string SFX_FIELD_DESTROY_BREAKER = "sfx_field_destroy_breaker";

	/**
	 * Glider Duck
	 **/
	public const string SFX_GLIDER_DUCK = "sfx_glider_duck";

	/**
	 * UI - Select Button
	 **/
	public const string UI_SELECT_BUTTON = "ui_select_button";

	/**
	 * UI - Dropdown
	 **/
	public const string UI_DROPDOWN = "ui_dropdown";

	/**
	 * UI - Tab
	 **/
	public const string UI_TAB = "btn_tab";

	/**
	 * UI - Window Closed
	 **/
	public const string UI_WINDOW_CLOSED = "ui_window_close";

	/**
	 * Item Powerup Pickup
	 **/
	public const string SFX_PICKUP_POWERUP_PICKUP = "sfx_pickup_powerup_pickup";

	/**
	 * Highscore Applause
	 **/
	public const string SFX_HIGHSCORE_APPLAUSE = "sfx_highscore_applause";

	/**
	 * Glider Land Water
	 **/
	public const string SFX_GLIDER_LAND_WATER = "sfx_glider_land_water";

	/**
	 * Crane Jump
	 **/
	public const string SFX_CRANE_JUMP = "sfx_crane_jump";

	/**
	 * Level 1.0 Obstacle Tunnel
	 **/
	public const string SFX_ARCH_COLLAPSE = "sfx_arch_collapse";

	/**
	 * Achievement Unlock
	 **/
	public const string SFX_ACHIEVEMENT_UNLOCKED = "sfx_achievement_unlocked";

	/**
	 * Challenge Complete
	 **/
	public const string SFX_CHALLENGE_COMPLETE = "sfx_challenge_complete";

	/**
	 * Challenge Update
	 **/
	public const string SFX_CHALLENGE_UPDATE = "sfx_challenge_update";

	/**
	 * Item Missile Explode
	 **/
	public const string SFX_ITEM_MISSILE_EXPLODE = "sfx_item_missile_explode";

	/**
	 * Tutorial
	 **/
	public const string SFX_ROMPER_BOOST = "sfx_romper_boost";

	/**
	 * Tutorial
	 **/
	public const string SFX_CRANE_PICKUP = "sfx_crane_pickup";

	/**
	 * Tutorial
	 **/
	public const string SFX_THORNY_BUSH = "sfx_thorny_bush";

	/**
	 * Glider Engine Loop
	 **/
	public const string SFX_GLIDER_ENGINE_LOOP = "sfx_glider_engine_loop";
	public const string SFX_GLIDER_ENGINE_LOOP_3D = "sfx_glider_engine_loop_3d";

	/**
	 * Mega Jump
	 *
	 */
	public const string SFX_MEGA_JUMP_START = "sfx_mega_jump_start";
	public const string SFX_MEGA_JUMP_LOOP = "sfx_mega_jump_loop";
	public const string SFX_MEGA_JUMP_END = "sfx_mega_jump_end";

	/**
	 * Level 3.0 - Obstacle - Logger Machine
	 */
	public const string SFX_LOGGER_ENGINE = "sfx_logger_engine";

	public const string SFX_TREE_CUTTER_BLADES = "sfx_tree_cutter_blades";

	public const string SFX_TUMBLING_TREE_STUMPS = "sfx_tumbling_tree_stumps";

	public const string SFX_PLANT_SNAP = "sfx_plant_snap";
	/**
	 * Level 3.0 Laser Obstacle
	 */
	public const string SFX_LASER_OBSTACLE = "sfx_laser_obstacle";
	public const string SFX_LASER_OBSTACLE_INSTIGATE = "sfx_laser_obstacle_instigate";

	/**
	 * Level 2.0
	 */
	public const string SFX_MYSTERY_BOX = "sfx_mystery_box";
	public const string SFX_MYSTERY_BOX_PICKUP = "sfx_mystery_box_pickup";

	public const string SFX_TR_TREE_BOSS_LOOP = "sfx_TR_tree_boss_loop";

	public const string SFX_YOU_LOSE = "sfx_you_lose";
	public const string SFX_YOU_WIN = "sfx_you_win";

	public const string SFX_GIANT_BOULDER = "sfx_giant_boulder";

	public const string SFX_HIGH_SCORE_STINGER = "sfx_high_score_stinger";

	/**
	 * Hangar
	 */
	public const string SFX_HANGAR_PLAYER_GLIDER = "sfx_hangar_player_glider";
	public const string SFX_HANGAR_GLIDER_02 = "sfx_hangar_glider_02";
	public const string SFX_HANGAR_GLIDER_03 = "sfx_hangar_glider_03";
	public const string SFX_HANGAR_GLIDER_04 = "sfx_hangar_glider_04";

	// Level 4	
	public const string SFX_ATTACKER_DEATH = "sfx_attacker_death";
	public const string SFX_ATTACKER_DEATH_EXPLODE = "sfx_attacker_death_explode";
	public const string SFX_ATTACKER_DEATH_LOOP = "sfx_attacker_death_loop";

	public const string SFX_ATTACKER_EARTH = "sfx_attacker_earth";
	public const string SFX_ATTACKER_EARTH_EXPLODE = "sfx_attacker_earth_explode";
	public const string SFX_ATTACKER_EARTH_LOOP = "sfx_attacker_earth_loop";

	public const string SFX_ATTACKER_ELECTRIC = "sfx_attacker_electric";
	public const string SFX_ATTACKER_ELECTRIC_EXPLODE = "sfx_attacker_electric_explode";
	public const string SFX_ATTACKER_ELECTRIC_LOOP = "sfx_attacker_electric_loop";

	public const string SFX_ATTACKER_FIRE = "sfx_attacker_fire";
	public const string SFX_ATTACKER_FIRE_EXPLODE = "sfx_attacker_fire_explode";
	public const string SFX_ATTACKER_FIRE_LOOP = "sfx_attacker_fire_loop";

	public const string SFX_ATTACKER_TECH = "sfx_attacker_tech";
	public const string SFX_ATTACKER_TECH_EXPLODE = "sfx_attacker_tech_explode";
	public const string SFX_ATTACKER_TECH_LOOP = "sfx_attacker_tech_loop";

	public const string SFX_ATTACKER_WATER = "sfx_attacker_water";
	public const string SFX_ATTACKER_WATER_EXPLODE = "sfx_attacker_water_explode";
	public const string SFX_ATTACKER_WATER_LOOP = "sfx_attacker_water_loop";

	public const string SFX_ATTACKER_WIND = "sfx_attacker_wind";
	public const string SFX_ATTACKER_WIND_EXPLODE = "sfx_attacker_wind_explode";
	public const string SFX_ATTACKER_WIND_LOOP = "sfx_attacker_wind_loop";

	public const string SFX_BOOST_EQUIP = "sfx_boosts_equip";

	public const string SFX_CHICKEN_LOOP = "sfx_chicken_loop";

	public const string SFX_LOCKED_NODE = "sfx_locked_node";
	public const string SFX_UNLOCKED_NODE = "sfx_unlocked_node";
	
	public const string SFX_WORM = "sfx_worm";
	public const string SFX_WORM_ROAR = "sfx_worm_roar";

	public const string SFX_PORTAL_LOOP = "sfx_portal_loop";
	public const string SFX_PORTAL_BOOST_OFF = "sfx_portal_boost_off";
	public const string SFX_PORTAL_BOOST_ON = "sfx_portal_boost_on";
	public const string SFX_ROCK_SLIDE_INSTIGATE1 = "sfx_rock_slide_instigate1";
	public const string SFX_PORTAL_THRU = "sfx_portal_thru";

	public const string SFX_DRILL = "sfx_drill";

	public const string SFX_WATER_LOG_LOOP = "sfx_water_log_loop";

	public const string SFX_FLAME_FACET_LOOP = "sfx_flame_facet_loop";

	public const string SFX_GLIDER_SMACK_BANNER_A = "sfx_glider_smack_banner_a";
	public const string SFX_GLIDER_SMACK_BANNER_B = "sfx_glider_smack_banner_b";

	public const string SFX_LASER_GATE_LOOP = "sfx_laser_gate_loop";

	public const string SFX_LAVA_FACET_LOOP = "sfx_lava_facet_loop";
	public const string SFX_LAVA_PIT_AMB = "sfx_lava_pit_amb";

	public const string SFX_LOG_ROLLING_BY_LOOP = "sfx_log_rolling_by_loop";

	public const string SFX_LOG_STANDING_HIT_A = "sfx_log_standing_hit_a";
	public const string SFX_LOG_STANDING_HIT_B = "sfx_log_standing_hit_b";
	public const string SFX_LOG_STANDING_HIT_C = "sfx_log_standing_hit_c";

	public const string SFX_SCAFFOLD_COLLAPSE_A = "sfx_scaffold_collapse_a";
	public const string SFX_SCAFFOLD_COLLAPSE_B = "sfx_scaffold_collapse_b";
	
	public const string SFX_THORNY_BUSH_A = "sfx_thorny_bush_a";
	public const string SFX_THORNY_BUSH_B = "sfx_thorny_busH_b";

	public const string SFX_TREE_CUTTER_BLADES_LOOP = "sfx_tree_cutter_blades_loop";

	// Level 7
	public const string SFX_BOULDER_ROLL_LOOP = "sfx_boulder_roll_loop";

	public const string SFX_BULLBOAR_HOOVES_01 = "sfx_bullboar_hooves_01";
	public const string SFX_BULLBOAR_HOOVES_02 = "sfx_bullboar_hooves_02";
	public const string SFX_BULLBOAR_HOOVES_03 = "sfx_bullboar_hooves_03";
	public const string SFX_BULLBOAR_HOOVES_04 = "sfx_bullboar_hooves_04";

	public const string SFX_BULLBOAR_SINGLE_01 = "sfx_bullboar_single_01";
	public const string SFX_BULLBOAR_SINGLE_02 = "sfx_bullboar_single_02";
	public const string SFX_BULLBOAR_SINGLE_03 = "sfx_bullboar_single_03";

	public const string SFX_BULLBOAR_STAMPEDE_LOOP_ST = "sfx_bullboar_stampede_loop_ST";

	public const string SFX_LAVA_GEYSER_01 = "sfx_lava_geyser_01";
	public const string SFX_LAVA_GEYSER_02 = "sfx_lava_geyser_02";

	public const string SFX_ACIDBOULDER_LANDS = "sfx_acidboulder_lands";
	public const string SFX_ACIDBOULDER_LAUNCH = "sfx_acidboulder_launch";

	public const string SFX_RACE_BEGIN = "sfx_race_begin";

	// Level 8
	public const string SFX_BULLBOAR_FART_01 = "sfx_bullboar_fart_01";
	public const string SFX_BULLBOAR_FART_02 = "sfx_bullboar_fart_02";
	public const string SFX_BULLBOAR_FART_03 = "sfx_bullboar_fart_03";
	public const string SFX_BULLBOAR_FART_04 = "sfx_bullboar_fart_04";

	public const string SFX_WURMTUNNEL_DIVE = "sfx_wurmtunnel_dive";


	// Level 9
	/*cheer/booing/reward sounds*/
	//1st place
	public const string SFX_CHEER_FIRST_PLACE = "sfx_Cheer_First_Place";
	//2nd place
	public const string SFX_CHEER_SECOND_PLACE = "sfx_Cheer_Second_Place";
	//3rd place
	public const string SFX_CHEER_THIRD_PLACE = "sfx_Cheer_Third_Place";
	//1st place finish
	public const string SFX_FINISH_FIRST_PLACE = "sfx_Finish_First_Place";
	//2nd place finish
	public const string SFX_FINISH_SECOND_PLACE = "sfx_Finish_Second_Place";
	//3rd place finish
	public const string SFX_FINISH_THIRD_PLACE = "sfx_Finish_Third_Place";
	public const string SFX_CROWD_ANTICIPATORY_LOOP = "sfx_Crowd_Anticipatory_Loop";

	/*new UI sounds*/
	public const string SFX_UI_ABILITY_ENDING = "sfx_ui_ability_ending";
	public const string SFX_UI_TEXT_BUBBLE_ONSCREEN = "sfx_ui_text_bubble_onscreen";
	public const string SFX_UI_TEXT_BUBBLE_OFFSCREEN = "sfx_ui_talk_bubble_offscreen";
	public const string UI_BUTTON_BACK = "ui_button_back";
	public const string UI_BUTTON_SHOP = "ui_button_shop";
	public const string UI_SCROLL_GLIDER_TOUCH = "ui_scroll_glider_touch";
	public const string UI_SCROLL_GLIDER_RELEASE = "ui_scroll_glider_release";
	public const string UI_GLIDER_TAB = "ui_glider_tab";
	public const string SFX_UI_ABILITY_UNAVAILABLE = "sfx_ui_ability_unavailable";

	public const string SFX_CHEER_TRY_AGAIN = "sfx_cheer_try_again";

	/**
	 * Level 4 Section 1 The Bending Grasslands 
	 **/
	public const string SFX_BENDING_FANBLADES_LOOP = "sfx_bending_fanblades_loop";

	public const string SFX_COMIC_PAGETURN_01 = "sfx_comic_pageturn_01";
	public const string SFX_COMIC_PAGETURN_02 = "sfx_comic_pageturn_02";
	public const string SFX_COMIC_PAGETURN_03 = "sfx_comic_pageturn_03";
	public const string SFX_COMIC_PAGETURN_04 = "sfx_comic_pageturn_04";
	public const string SFX_COMIC_PAGETURN_05 = "sfx_comic_pageturn_05";
	public const string SFX_COMIC_PAGETURN_06 = "sfx_comic_pageturn_06";
	public const string SFX_COMIC_PAGETURN_FINAL = "sfx_comic_pageturn_final";

	/***UI Sounds***/
	public const string UI_BUTTON_CASH_PURCHASE = "ui_button_cash_purchase";
	public const string UI_EARTHQUAKE_RUMBLE_LOOP = "sfx_Earthquake_Rumble_Loop";
	public const string SFX_REWARD_MYSTERBOX_DROP = "sfx_reward_mysterybox_drop";
	public const string SFX_REWARD_STOMP_CHARACTER = "sfx_reward_stomp_character";
	public const string SFX_REWARD_STOMP_LEVELUP = "sfx_reward_stomp_levelup";
	public const string SFX_REWARD_STOMP_MULTIPLIER = "sfx_reward_stomp_multiplier";
	public const string SFX_REWARD_STOMP_MYSTERYBOX = "sfx_reward_stomp_mysterybox";

	public const string SFX_SUMMARY_CHARACTER_DROPIN = "sfx_summary_character_dropin";
	public const string SFX_SUMMARY_COIN_TALLY = "sfx_summary_coin_tally";
	public const string SFX_SUMMARY_COIN_TEXT_LANDING = "sfx_summary_coin_text_landing";
	public const string SFX_SUMMARY_RAGGLE_IN_RIGHT = "sfx_summary_raggle_in_right";
	public const string SFX_SUMMARY_SCORE_TALLY_1 = "sfx_summary_score_tally_1";
	public const string SFX_SUMMARY_SCORE_TALLY_2 = "sfx_summary_score_tally_2";
	public const string SFX_SUMMARY_SCORE_TEXT_LANDING = "sfx_summary_score_text_landing";
	public const string SFX_SUMMARY_SKULL_BONUS_LANDING = "sfx_summary_skull_bonus_landing";
	public const string SFX_SUMMARY_SKULL_BONUS_PERCENT_BOUNCE = "sfx_summary_skull_bonus_percent_bounce";
	public const string SFX_SUMMARY_SUMA_SLIDE_UP = "sfx_summary_suma_slide_up";

	public const string UI_SWOOP_IN_BUTTON = "ui_swoop_in_button";


	/**
	 * Level 2 boss enemies and gates
	 **/
	public const string SFX_BENDING_GATE_CLOSE = "sfx_bending_gate_close";
	public const string SFX_BENDING_GATE_HUM_LOOP = "sfx_bending_gate_hum_loop";
	public const string SFX_BENDING_GATE_TRIGGER_HIT = "sfx_bending_gate_trigger_hit";


	public const string SFX_UI_ABILITY_REFILLED = "sfx_ui_ability_refilled";


	public const float BOOST_WARNING_DURATION = 2.0f;         // in seconds.

	public const float POWERUP_WARNING_DURATION = 1.5f;     // in seconds.

	private float defaultRollOffValue = 40;
	private bool coinSplitterActivated = false;
	/// <summary>
	/// Added to 1 to give the pitch of every coin sound in OnCoinCollected. While it is 0, each
	/// coin plays at pitch 1.
	/// </summary>
	private float coinPitchToAdd = 0;
	private float pitchCooldown = 1;
	private bool pitchIsIncreasing = true;
	/// <summary>
	/// Zero-based index into the twenty coin sounds. OnCoinCollected advances it before use, so
	/// from its start value of 0 it runs 1 to 19 and then wraps back to 0.
	/// </summary>
	private int coinPitchToPlay = 0;
	private float totalPitchCooldown = 15;

	/// <summary>
	/// The public default of 40 is overwritten in Awake with the main camera's clip range.
	/// </summary>
	public float defaultMaxDistance = 40;

	private float playerDefaultRolloff = 0;
	private float aiDefaultRolloff = 0;
	/// <summary>
	/// Read from player prefs in Awake, then overwritten by HandlePauseGame with the device
	/// settings just before it forces them Off.
	/// </summary>
	private DashEnums.Toggle cachedSFXState;
	private DashEnums.Toggle cachedMusicState;
	/// <summary>
	/// Read from prefs in Awake. HandleRaceEnd replaces it with the value
	/// CalculateCachedMasterVolume returns for the finishing position.
	/// </summary>
	private float cachedMasterVolume;
	/// <summary>
	/// Set by HandleGameplayMusic and by MusicSetting when it starts run music. Cleared by race-end
	/// handling and when music is switched off. UsedRomper and OnApplicationFocus only act while it
	/// is false.
	/// </summary>
	private bool gamePlaying;
	/// <summary>
	/// Cleared by HandleGameplayMusic. While it is true, OnApplicationFocus leaves the music alone.
	/// </summary>
	private bool inMegaJump = false;
	/// <summary>
	/// The track ResumeCachedMusic replays, and the value HandleGameplayMusic checks before
	/// replaying the last music.
	/// </summary>
	private DashConstants.BackgroundMusic cachedBackgroundMusic;
	/// <summary>
	/// Filled once by LoadEnvironmentalArray in Awake. EndIntroSequence ends every name in it on
	/// early levels.
	/// </summary>
	private string[] environmentalFilenames;
	/// <summary>
	/// Holds the running filter interpolation so that a newer request can stop it before starting
	/// its own.
	/// </summary>
	private IEnumerator highPassCoroutine;
	/// <summary>
	/// Net count of filter on-requests minus off-requests. UpdateHighPassFilter only starts an
	/// interpolation when the count lands on 0 or 1.
	/// </summary>
	private int highPassRefCount = 0;
	/// <summary>
	/// Engine loop volume held before StopGliderEngineLoop fades it to 0.
	/// </summary>
	private float engineLoopVolume = 0f;

	/// <summary>
	/// Wires event-type strings to handlers on the shared eventManager. Registration happens in
	/// Start, so events sent before this object starts are not heard. One handler can serve several
	/// events, as HandlePlayerDied does for death and tutorial deceleration.
	/// </summary>
	protected override void Start() {
		// Add callback handlers for our event types.
		// Note: We use a static string for our event types to aviod string comparison (don't use literal strings as event types :)
		eventManager.AddListener(ACTIVATE_SHIELD, ActivateDefenderShield);
		eventManager.AddListener(DEACTIVATE_SHIELD, DeactivateDefenderShield);
		// Showing the HUD starts the RegisterButtonSow coroutine through RegisterButtonSFX,
		// passing along the same event parameters.
		eventManager.AddListener(FireProjectileHandler.SHOW_HUD_UI, RegisterButtonSFX);
		eventManager.AddListener(DestroyableShield.DESTROYED_SHIELD, DestroyedDefenderShield);
		eventManager.AddListener(PURCHASE_UPGRADE, HandlePurchaseUpgrade);
		eventManager.AddListener(DashConstants.GLIDER_PURCHASED, HandleGliderPurchase);				
		eventManager.AddListener(GENERIC_BUTTON_PRESS, HandleGenericButton);
		eventManager.AddListener(COSTUME_CHANGE, HandleCostumeChange);
		eventManager.AddListener(GLIDER_RESTART_ACCEL, GliderRestartAccel);		
		eventManager.AddListener(DashConstants.GLIDER_JUMP, GliderJump);
		eventManager.AddListener(PLAY_GAMEPLAY_MUSIC, HandleGameplayMusic);
		eventManager.AddListener(GLIDER_HIT_GROUND, HandleGliderHitGround);
		eventManager.AddListener(GLIDER_HIT_WATER, HandleGliderHitWater);
		eventManager.AddListener(COUNTDOWN, HandleCountdown);
		eventManager.AddListener(SAVEME_COUNTDOWN, HandleSavemeCountdown);
		eventManager.AddListener(MUS_SETTING, MusicSetting);
		eventManager.AddListener(SFX_SETTING, SFXSetting);
		eventManager.AddListener(RaceManager.SCORES_SUBMITTED_EVENT, HandleRaceEnd);
		eventManager.AddListener(ENTERED_HANGER, EnteredHangerMusic);
		eventManager.AddListener(KeyConstants.PROFILE_COLLISION, HandleTutorialCollision);
		eventManager.AddListener(FIRED_PROJECTILE, FireProjectile);
		eventManager.AddListener(DuckedObject.DUCKED_AN_OBSTACLE, DuckedAnObstacle);
		eventManager.AddListener(PROJECTILE_COLLISION, ProjectileCollision);
		eventManager.AddListener(HIGHSCORE_APPLAUSE, HighscoreApplause);
		eventManager.AddListener(KeyConstants.ROMPER_BOOST, UsedRomper);
		eventManager.AddListener(RaceManager.RACE_BEGIN_EVENT, RaceStart);
		eventManager.AddListener(RaceManager.RACE_END_EVENT, RaceEnd);
		eventManager.AddListener(PowerupItem.PICKUP_POWERUP_EVENT, HandleTrackPowerupPickup);
		eventManager.AddListener(MYSTERY_BOX_SPAWNED, MysteryBoxSpawned);
		eventManager.AddListener(TutorialManager.STORY_PICKUP_COLLECT, HandleStoryPickup);
		eventManager.AddListener(TutorialManager.FIRE_MISSILE_EVENT, FireTheMissile);
		eventManager.AddListener(STOP_SCROLL, GliderScrollEnd);
		eventManager.AddListener(TreeCutterCrater.DUCK_COLLISION_EVENT, CraneDodge);
		// Lane changes, coin pickups and the coin splitter flag are all driven from gameplay
		// events registered here.
		eventManager.AddListener(CHANGE_LANE_BEGIN, BeginChangeLaneEvent);
		eventManager.AddListener(COIN_COLLECTED, OnCoinCollected);
		eventManager.AddListener(ACTIVATED_COIN_SPLITTER, ActivateCoinSplitter);
		eventManager.AddListener(DEACTIVATED_COIN_SPLITTER, DeactivateCoinSplitter);
		eventManager.AddListener(GameOverPanel.PLAYER_DIED, HandlePlayerDied);
		eventManager.AddListener(PlayFlowManager.RESUME_GAME, HandleResumeGame);
		eventManager.AddListener(PlayFlowManager.PAUSE_GAME, HandlePauseGame);
		eventManager.AddListener(RESET_VOLUMES, ResetVolumes);
		eventManager.AddListener(WORM_SPLOSION, HandleWormSplosion);
		// A first-place player reaches HandleRaceWon through either event, because HandleRaceLose
		// forwards to it when the local position is First.
		eventManager.AddListener(HighScore_FinishLine.FINISH_LINE_EVENT, HandleRaceWon);
		eventManager.AddListener(RaceManager.FIELD_FINISHED_EVENT, HandleRaceLose);
		eventManager.AddListener(DashConstants.LEVEL_END, HandleLevelEnd);
		eventManager.AddListener(CHALLENGE_PROGRESS, HandleChallengeProgress);
		eventManager.AddListener(CHALLENGE_COMPLETED, HandleChallengeSatisfied);
		eventManager.AddListener(ObstacleBounce.OBSTACLE_BOUNCE, HandleObstacleBounce);
		eventManager.AddListener(BossDamage.BOSS_DAMAGE, HandleBossDamage);
		eventManager.AddListener(ACHIEVEMENT_COMPLETED, HandleCompletedAchievement);
		eventManager.AddListener(MissionManager<GeneralMissionManager>.Event.MISSION_COMPLETE, HandleCompletedChallenge);
		eventManager.AddListener(global::UnlockedMapNode.UNLOCKED_MAP_NODE, UnlockedMapNode);


		eventManager.AddListener(DashConstants.GLIDER_DESTROYED, GliderDestroyed);
		eventManager.AddListener(DashConstants.GLIDER_TAKE_DAMAGE, GliderTakeDamage);

		eventManager.AddListener(CHALLENGE_REWARD, ChallengeReward);
		// Knock-off events carry their sound name in the filegroup parameter; ObstacleKnockOff
		// plays it on the glider.
		eventManager.AddListener(KNOCKED_OFF_EVENT_AUDIO, ObstacleKnockOff);
		eventManager.AddListener(LANE_CHANGING, LaneShift);
		eventManager.AddListener(ARMOR_DESTROYED, ArmorDestroyed);
		// HandleTrackPowerupPickup sends DROP_IN_TOKENS itself. A pickup from a PowerupItem with a
		// source object therefore also plays the boost-filled sound through HandleBoostFilled.
		eventManager.AddListener(DROP_IN_TOKENS, HandleBoostFilled);
		eventManager.AddListener(DO_BOOST, HandleDoBoost);
		eventManager.AddListener(ENVIRONMENTAL_AUDIO, HandleEnvironmentalAudio);
		eventManager.AddListener(END_ENVIRONMENTAL_AUDIO, EndEnvironmentalAudio);
		// Terrain generation finishing raises two events. The first starts run music and the
		// tutorial intro sounds, and the delayed one ends environmental loops on early levels.
		eventManager.AddListener(RANDOMIZED_TERRAIN_GENERATION_COMPLETED, HandleIntroSequence);
		eventManager.AddListener(RANDOMIZED_TERRAIN_GENERATION_COMPLETED_DELAYED, EndIntroSequence);
		// The start and stop engine-loop handlers share engineLoopVolume, so a stop followed by a
		// start fades back up to the volume held before the stop.
		eventManager.AddListener(START_ENGINE_LOOP, StartGliderEngineLoop);
		eventManager.AddListener(STOP_ENGINE_LOOP, StopGliderEngineLoop);
		eventManager.AddListener(DashUIManager_Gameplay.RIDER_IN_EVENT, RiderIn);
		eventManager.AddListener(SummaryScreen.SCORE_TEXT_DISPLAYED, ScoreSummaryText);
		eventManager.AddListener(SummaryScreen.SCORE_SUMMARY_1_DISPLAYED, ScoreSummary1);
		eventManager.AddListener(SummaryScreen.SCORE_SUMMARY_2_DISPLAYED, ScoreSummary2);
		eventManager.AddListener(SummaryScreen.SCORE_BONUS_DISPLAYED, ScoreSummaryBonus);
		eventManager.AddListener(SummaryScreen.SCORE_PERCENTAGE_DISPLAYED, ScoreSummaryPercentage);
		eventManager.AddListener(SummaryScreen.COIN_TEXT_DISPLAYED, CoinSummaryText);
		eventManager.AddListener(SummaryScreen.COIN_SUMMARY_1_DISPLAYED, CoinSummary);
		eventManager.AddListener(SummaryScreen.SUGGESTION_DISPLAYED, SuggestionRollIn);
		eventManager.AddListener(SummaryScreen.SHARE_DISPLAYED, ShareSlideIn);

		eventManager.AddListener(BoostMeterUI.BOOST_SYSTEM_STARTED, HandleGateBoost);
		eventManager.AddListener(BoostMeterUI.BOOST_SYSTEM_ENDED, HandleEndBoost);
		eventManager.AddListener(BoostMeterUI.WARN_BOOSTING_ENDING, WarnEndBoost);
		eventManager.AddListener(WARN_POWERUP_ENDING, WarnEndPowerup);
		eventManager.AddListener(MAGNET_END, EndPowerupLoop);
		eventManager.AddListener(APP_LOSE_FOCUS, HandleLoseFocus);
		eventManager.AddListener(APP_REGAIN_FOCUS, HandleRegainFocus);
		eventManager.AddListener(STOP_ALL_MUSIC, HandleStopAllMusic);
		// GenericSFX<EventParamsInfo> is registered directly, so the failed-shot and failed-boost
		// events hand their own parameters straight to the generic player.
		eventManager.AddListener(SHOT_FAILED, GenericSFX<EventParamsInfo>);
		eventManager.AddListener(BOOST_FAILED, GenericSFX<EventParamsInfo>);
		eventManager.AddListener(MANUAL_MUSIC_UPDATE, GenericMusic<EventParamsInfo>);
        eventManager.AddListener(MEGA_JUMP, HandleMegaJump);
		eventManager.AddListener(IntroMessageUI.DISPLAY_DIALOG_CALLED, HandleDisplayDialog);
		eventManager.AddListener(IntroMessageUI.HIDE_DIALOG_CALLED, HandleHideDialog);
		eventManager.AddListener(TutorialManager.TAP_FOR_DIALOG_CALLED, HandleInactiveButton);
		// Tutorial deceleration reuses the death cleanup: all looping sound effects stop and
		// PowerupLogic cancels its IAP.
		eventManager.AddListener(TutorialManager.DECELERATION_NOTIFICATION, HandlePlayerDied);
		eventManager.AddListener(GliderFlyInAnim.GLIDER_FLY_IN_COMPLETE_EVENT, HandleGliderScrollEnd);
		eventManager.AddListener(DashUIManager_Gameplay.GLIDER_RIDER_IN_EVENT, HandleGliderScroll);
		eventManager.AddListener(DashConstants.HIGHSCORE_SPREAD, HandleHighscoreScrollerSpread);
		eventManager.AddListener(GliderProfileVisual.GLIDER_CHANGED_VISUAL_EVENT, HandleGliderChanged);
		eventManager.AddListener(COMIC_PAGE_TURNED, HandleComicPageTurned);
		eventManager.AddListener(LEVELUP_SLAM, HandleLevelupSlam);
		eventManager.AddListener(REWARD_SLAM, HandleRewardSlam);
		eventManager.AddListener(ABILITY_REFILLED, HandleAbilityRefill);
	}

	/// <summary>
	/// Unity calls Awake before Start, so the environmental list, the clip-range distance and the
	/// cached pref states exist before any handler can run.
	/// </summary>
	private void Awake() {
		LoadEnvironmentalArray();
		// The distance is the main camera's far plane minus its near plane; for example, near 0.3
		// and far 1000 give 999.7.
		defaultMaxDistance = Camera.main.farClipPlane - Camera.main.nearClipPlane;
		PlayerPrefManager prefs = PlayerPrefManager.Instance;
		cachedSFXState = prefs.SFXState;
		cachedMusicState = prefs.MusicState;
		cachedMasterVolume = prefs.MusicMasterVolume;
		// Copies whatever BackgroundMusicPlayer reports as current at wake time into
		// GlobalUIManager.lastBackgroundMusic.
		GlobalUIManager.Instance.lastBackgroundMusic = BackgroundMusicPlayer.Instance.currentPlayerMusic;
	}

	/// <summary>
	/// Lists the eleven environmental sound names that EndIntroSequence ends in a single call. A
	/// name missing from this list is not ended by that call.
	/// </summary>
	private void LoadEnvironmentalArray() {
		this.environmentalFilenames = new string[] {
			SFX_ENVIRONMENTAL_SPIKE_PIT,
			SFX_ENVIRONMENTAL_GEYSERS,
			SFX_ENVIRONMENTAL_THORNS,
			SFX_ENVIRONMENTAL_COLLAPSING_LAVA,
			SFX_ENVIRONMENTAL_WATER_FALL,
			SFX_ENVIRONMENTAL_FAST_RIVER,
            SFX_ENV_THE_FACTORY_AMBIENCE,
            SFX_ENVIRONMENTAL_PUMP_JACK,
            SFX_ENVIRONMENTAL_LOG_PLATFORM,
            SFX_ENVIRONMENTAL_BRINY_BLAZE,
            SFX_ENVIRONMENTAL_BOLAS_EXCAVATION
		};
	}

	/// <summary>
	/// Reads active (default true) and override (default false) from the event and applies them
	/// without delay.
	/// </summary>
	private void SetHighPassFilter(EventParamsInfo epi) {
		bool active = epi.GetBool("active", true);
		bool overrideCount = epi.GetBool("override", false);
		UpdateHighPassFilter(active, overrideCount);
	}

	/// <summary>
	/// Same as SetHighPassFilter, but also reads a delay in the event, defaulting to 0, and passes
	/// it on to the interpolation.
	/// </summary>
	private void OverrideHighPassFilter(EventParamsInfo epi) {
		bool active = epi.GetBool("active", true);
		bool overrideCount = epi.GetBool("override", false);
		float delay = epi.GetFloat("delay", 0);
		UpdateHighPassFilter(active, overrideCount, delay);
	}

	/// <summary>
	/// Reference-counts filter requests and only restarts the interpolation at counts 0 or 1.
	/// Traced from 0: on gives 1 and runs; on gives 2 and returns; off gives 1 and runs with active
	/// false; off gives 0 and runs with active false; off gives -1 and returns. The count is not
	/// clamped, so from -1 an on request brings it to 0 and runs with active true.
	/// </summary>
	private void UpdateHighPassFilter(bool active, bool overrideCount = false, float delay = 0) {
		// An override clears the count first, so the request is treated as the only one. An active
		// override leaves 1 and runs, while an inactive override leaves -1 and returns without
		// changing the filter.
		if(overrideCount) {
			this.highPassRefCount = 0;
		}
		// Compute the current count
		this.highPassRefCount += (active ? 1 : -1);
		// See if we need to do anything.
		if(this.highPassRefCount > 1 || this.highPassRefCount < 0) {
			return;
		}
		// Stop the old coroutine
		if (this.highPassCoroutine != null) {
			this.StopCoroutine(this.highPassCoroutine);
		}
		this.highPassCoroutine = ChangeHighPassFilterWithInterpolation(active, delay);
		this.StartCoroutine(this.highPassCoroutine);
	}

	/// <summary>
	/// Plays a named environmental sound without going through the ducker. The sound is tagged with
	/// ENVIRONMENTAL_AUDIO, which is the same tag EndEnvironmentalAudio uses for its end request.
	/// </summary>
	private void HandleEnvironmentalAudio(EventParamsInfo epi) {
        // Without a fileName there is nothing to play, so the event type and its parameters are
        // logged as an error and the event is dropped.
        if (!epi.params_.ContainsKey("fileName"))
        {
            Debug.LogError("HandleEnvironmentalAudio didn't get the filenameexpected: " + epi.eventType + epi.logParamsMap());
            return;
        }
		string eventName = epi.GetString("fileName");
		SoundInfo_Game environmentalAudio = new SoundInfo_Game();
		environmentalAudio.fileName = eventName;
		environmentalAudio.playThroughDucker = false;
		environmentalAudio.sourceEventType = ENVIRONMENTAL_AUDIO;
		// Looping is inferred from the name: any file name containing _loop plays as a loop, and
		// anything else plays once.
		environmentalAudio.loop = eventName.Contains("_loop");
		GenericSFX<SoundInfo_Game>(environmentalAudio);
	}

	/// <summary>
	/// Sends the same kind of request HandleEnvironmentalAudio sends, with the same tag and file
	/// name, but with endSFXLoop set so that it asks for the named loop to end.
	/// </summary>
	private void EndEnvironmentalAudio(EventParamsInfo epi) {
		string eventName = epi.GetString("fileName");
        if (!epi.params_.ContainsKey("fileName"))
        {
            Debug.LogError("HandleEnvironmentalAudio didn't get the filenameexpected: " + epi.eventType + epi.logParamsMap());
            return;
        }
         
		SoundInfo_Game environmentalAudio = new SoundInfo_Game();
		environmentalAudio.fileName = eventName;
		environmentalAudio.playThroughDucker = false;
		environmentalAudio.sourceEventType = ENVIRONMENTAL_AUDIO;
		environmentalAudio.endSFXLoop = true;
		GenericSFX<SoundInfo_Game>(environmentalAudio);
	}

	/// <summary>
	/// Starts run music every time. The tutorial start sound and the ending of three environmental
	/// sounds only happen on the tutorial path.
	/// </summary>
	private void HandleIntroSequence(EventParamsInfo epi) {
		BackgroundMusicPlayer.Instance.StartRunMusic();
        bool isTutorial = true; //defaulted to tutorial to force special tutorial handling
        // A missing world profile keeps the tutorial default, so it also takes the tutorial path.
        if (worldPlay().worldProfile != null)
        {
            isTutorial = worldPlay().worldProfile.isTutorialWorld;
        }

        if(isTutorial)
        {
            GenericSFX(START_GAME);
            // Only these three environmental sounds end when the tutorial starts; the full list is
            // left for EndIntroSequence.
            string[] environmentalFilenamesToEnd = new string[] {
			    SFX_ENVIRONMENTAL_GEYSERS,
			    SFX_ENVIRONMENTAL_THORNS,
			    SFX_ENVIRONMENTAL_COLLAPSING_LAVA,
			    };
                endNamedEnvironmentalSounds(environmentalFilenamesToEnd);
        }
	}

	/// <summary>
	/// Ends all environmental loops only when the most recent completed level is below 2. For
	/// example, 0 or 1 ends them all, while 2 or more leaves them playing.
	/// </summary>
	private void EndIntroSequence(EventParamsInfo epi) {
		int tutorialLevel = GameState.Instance.gameSession.mostUpToDateLevelCompleted;

		if(tutorialLevel<2) {
            endNamedEnvironmentalSounds(this.environmentalFilenames);
		}
	}

	/// <summary>
	/// Plays the romper boost only while gamePlaying is false, for example after race-end handling
	/// or after music is switched off.
	/// </summary>
	private void UsedRomper(EventParamsInfo epi) {
		// Handle only when outside of a race.
		if(!this.gamePlaying) {
			GenericSFX(SFX_ROMPER_BOOST);
		}
	}

	private void RaceStart(EventParamsInfo epi) {
	    CrowdAudio.Instance.PlayStart();
	}

	private void RaceEnd(EventParamsInfo epi) {
	    CrowdAudio.Instance.PlayEnd();
	}

	/// <summary>
	/// Used for both player death and tutorial deceleration. It stops every looping sound effect
	/// and then cancels any IAP in progress in PowerupLogic.
	/// </summary>
	private void HandlePlayerDied(EventParamsInfo epi) {
		StopAllLoopingSFX();
	    PowerupLogic.Instance.CancelIAP();
	}

	/// <summary>
	/// Silences music and sound effects on pause by switching both device settings Off.
	/// </summary>
	private void HandlePauseGame(EventParamsInfo epi) {
		// If anything is listening for TOGGLE_CHANGED, the pause leaves the settings untouched.
		if(EventManager.delegateCount(TOGGLE_CHANGED) > 0) {
			return;
		}
		// The current states are cached before being forced Off, so they are not lost.
		cachedMusicState = iPhoneSettings.musicState;
		cachedSFXState = iPhoneSettings.sfxState;
		iPhoneSettings.musicState = DashEnums.Toggle.Off;
		iPhoneSettings.sfxState = DashEnums.Toggle.Off;
	}

	/// <summary>
	/// Re-applies the current device toggles through the same handlers the settings events use,
	/// which also writes them back to prefs. Sound effects are applied first. If they are Off,
	/// STOP_ALL_MUSIC is sent before MusicSetting runs, and music set to On then restarts.
	/// </summary>
	private void ResetVolumes(EventParamsInfo epi) {
		SFXSetting(new EventParamsInfo().Add("state", iPhoneSettings.sfxState));
		MusicSetting(new EventParamsInfo().Add("state", iPhoneSettings.musicState));
	}

	/// <summary>
	/// Runs for the finish-line event, and for the field-finished event when the player is first.
	/// </summary>
	private void HandleRaceWon(EventParamsInfo epi) {
		// Only a first-place finish takes the win path. Any other position goes to HandleRaceEnd
		// with the value 1.
		if(((int)RaceManager.Instance.localPlayerPosition) == ((int)DashEnums.RacePosition.First)) {
			highscoreWin();
			// Clearing gamePlaying before stopping music lets later focus handling and romper
			// sounds treat the run as over.
			gamePlaying = false;
			StopAllLoopingSFX();
			BackgroundMusicPlayer.Instance.StopCurrentMusic();

			// The first-place mystery box sound only plays when the mystery box is placed on the
			// track.
			if(PlayFlowManager.Instance.mysteryBoxLocation == PlayFlowManager.MysteryBoxLocation.Track) {
				MysteryBoxFirstPlace();
			}
		} else {
			HandleRaceEnd(1);
		}
	}

	/// <summary>
	/// Plays the lose sound for any non-first position. A first-place player is handed to
	/// HandleRaceWon, so both race-end events share the win path.
	/// </summary>
	private void HandleRaceLose(EventParamsInfo epi) {
		if(((int)RaceManager.Instance.localPlayerPosition) != ((int)DashEnums.RacePosition.First)) {
			GenericSFX(SFX_YOU_LOSE);
		} else {
			HandleRaceWon(epi);
		}
	}

	/// <summary>
	/// Plays the win sound, marks the run as over, and stores the master volume
	/// CalculateCachedMasterVolume gives for the position before stopping background music.
	/// </summary>
	private void HandleRaceEnd(int position) {
		GenericSFX(SFX_YOU_WIN);

		gamePlaying = false;
		cachedMasterVolume = CalculateCachedMasterVolume(position);
		StopBackgroundMusic();
	}

	/// <summary>
	/// The win flag defaults to false, so the highscore win sound only plays when the event sets
	/// win to true. Background music and looping sound effects stop in either case.
	/// </summary>
	private void HandleLevelEnd(EventParamsInfo epi) {
		if(epi.GetBool("win", false)) {
			highscoreWin();
		}
		StopBackgroundMusic();
		StopAllLoopingSFX();
	}
	
	private void HandleChallengeProgress(EventParamsInfo epi) {
		GenericSFX(SFX_CHALLENGE_UPDATE);
	}

	private void HandleChallengeSatisfied(EventParamsInfo epi) {
		GenericSFX(SFX_CHALLENGE_COMPLETE);
	}

	private void HandleObstacleBounce(EventParamsInfo epi) {
		GenericSFX(SFX_SPD_OBSTACLE_BOUNCE_MTYPE);
	}

	/// <summary>
	/// A boss damage counter of exactly 1 plays the roar. Any other value, including the default 0
	/// when the counter is missing, plays the plain worm sound.
	/// </summary>
	private void HandleBossDamage(EventParamsInfo epi) {
		GenericSFX(epi.GetInt(BossDamage.BOSS_DAMAGE_COUNTER, 0) == 1 ? SFX_WORM_ROAR : SFX_WORM);
	}

	private void HandleCompletedAchievement(EventParamsInfo epi) {
		GenericSFX(SFX_ACHIEVEMENT_UNLOCKED);
	}

	private void HandleCompletedChallenge(EventParamsInfo epi) {
		GenericSFX(SFX_CHALLENGE_COMPLETE);
	}

	private void UnlockedMapNode(EventParamsInfo epi) {
		GenericSFX(SFX_UNLOCKED_NODE);
	}

	private void HighscoreApplause(EventParamsInfo epi) {
		GenericSFX(SFX_HIGHSCORE_APPLAUSE);
	}

	private void ChallengeReward(EventParamsInfo epi) {
		GenericSFX(SFX_CHALLENGE_COMPLETE);
	}

	/// <summary>
	/// Passes the ENTERED_HANGER event name itself to GenericSFX as the sound to play.
	/// </summary>
	private void RiderIn(EventParamsInfo epi) {
		GenericSFX(ENTERED_HANGER);
	}

	/// <summary>
	/// The summary-screen handlers here and below each play one landing, tally or slide sound as
	/// their step of the score and coin summary is shown.
	/// </summary>
	private void ScoreSummaryText(EventParamsInfo epi) {
		GenericSFX(SFX_SUMMARY_SCORE_TEXT_LANDING);
	}

	private void ScoreSummaryBonus(EventParamsInfo epi) {
		GenericSFX(SFX_SUMMARY_SKULL_BONUS_LANDING);
	}

	private void ScoreSummaryPercentage(EventParamsInfo epi) {
		GenericSFX(SFX_SUMMARY_SKULL_BONUS_PERCENT_BOUNCE);
	}

	private void ScoreSummary1(EventParamsInfo epi) {
		GenericSFX(SFX_SUMMARY_SCORE_TALLY_1);
	}

	private void ScoreSummary2(EventParamsInfo epi) {
		GenericSFX(SFX_SUMMARY_SCORE_TALLY_2);
	}

	private void CoinSummaryText(EventParamsInfo epi) {
		GenericSFX(SFX_SUMMARY_COIN_TEXT_LANDING);
	}

	private void CoinSummary(EventParamsInfo epi) {
		GenericSFX(SFX_SUMMARY_COIN_TALLY);
	}

	private void SuggestionRollIn(EventParamsInfo epi) {
		GenericSFX(SFX_SUMMARY_SUMA_SLIDE_UP);
	}

	private void ShareSlideIn(EventParamsInfo epi) {
		GenericSFX(SFX_SUMMARY_RAGGLE_IN_RIGHT);
	}

	private void HandleDisplayDialog(EventParamsInfo epi) {
		GenericSFX(SFX_UI_TEXT_BUBBLE_ONSCREEN);
	}

	private void HandleHideDialog(EventParamsInfo epi) {
		GenericSFX(SFX_UI_TEXT_BUBBLE_OFFSCREEN);
	}

	private void HandleInactiveButton(EventParamsInfo epi) {
		GenericSFX(SFX_UI_ABILITY_UNAVAILABLE);
	}

	/// <summary>
	/// These handlers pass event-name constants such as GLIDER_FLY_IN to GenericSFX as the sound
	/// identifier.
	/// </summary>
	private void HandleGliderChanged(EventParamsInfo epi) {
		GenericSFX(GLIDER_FLY_IN);
	}

	private void HandleGliderScroll(EventParamsInfo epi) {
		GenericSFX(GLIDER_SCROLL_START);
	}

	private void HandleGliderScrollEnd(EventParamsInfo epi) {
		GenericSFX(GLIDER_SCROLL_END);
	}

	private void HandleComicPageTurned(EventParamsInfo epi) {
		GenericSFX(COMIC_PAGE_TURNED);
	}

	private void HandleLevelupSlam(EventParamsInfo epi) {
		GenericSFX(LEVELUP_SLAM);
	}

	private void HandleRewardSlam(EventParamsInfo epi) {
		GenericSFX(REWARD_SLAM);
	}

	private void HandleStoryPickup(EventParamsInfo epi) {
		GenericSFX(SFX_PICKUP_POWERUP_PICKUP);
	}

	/// <summary>
	/// Plays the picked-up powerup's sound on its source object. If the pickup came from a
	/// PowerupItem with a source object, it also triggers the boost-filled sound.
	/// </summary>
	private void HandleTrackPowerupPickup(EventParamsInfo epi) {
		string fileName = epi.GetString(PowerupItem.POWERUP_FILENAME);
        // The name from the event passes through overridePowerupFilename before use, so the loop
        // check and playback both see the replaced name.
        fileName = overridePowerupFilename(fileName);
		// Looping is decided here, before Powerup strips _loop from the name, so the flag still
		// reflects the original name.
		bool loop = fileName.Contains("_loop");
		GameObject source = epi.GetGameObject("source");

		Powerup(source, loop, fileName);

		// DROP_IN_TOKENS is sent with empty parameters, and this class answers it with
		// HandleBoostFilled.
		if(source != null) {
			PowerupItem pi = source.GetComponent<PowerupItem>();
			if(pi != null && pi.sourceObject != null) {
				eventManager.SendEvent(DROP_IN_TOKENS, new EventParamsInfo());
			}
		}
	}

	/// <summary>
	/// Stops the magnet loop under the object sent with the event.
	/// </summary>
	private void EndPowerupLoop(EventParamsInfo epi) {
		// The source GameObject is read from the parameter named by PowerupItem.POWERUP_FILENAME,
		// so senders must store it under that key.
		GameObject source = epi.GetGameObject(PowerupItem.POWERUP_FILENAME);
		if(source == null) {
			Debug.LogWarning("Powerup magnet event has no source object. Skipping.");
			return;
		}
		// The loop is found by the child path Magnet Parent followed by the magnet loop name. If
		// there is no such child, nothing is stopped.
		Transform t = source.transform.Find("Magnet Parent/" + SFX_ITEM_MAGNET_LOOP);
		if(t != null) {
			t.GetComponent<AudioSource>().Stop();
		}
	}

	/// <summary>
	/// Looks for the magnet, boost and shield loop children under their parent objects and starts a
	/// separate warning coroutine for each one found. Missing children and a missing source are
	/// skipped.
	/// </summary>
	private void WarnEndPowerup(EventParamsInfo epi) {
		GameObject source = epi.GetGameObject("source");
		if(source == null) {
			return;
		}

		Transform t;
		t = source.transform.Find("Magnet Parent/" + SFX_ITEM_MAGNET_LOOP);
		if(t != null) {
			StartCoroutine(warnLoopingSoundTimed(t));
		}
		t = source.transform.Find("Boost Parent/" + SFX_ITEM_JETPACK_LOOP);
		if(t != null) {
			StartCoroutine(warnLoopingSoundTimed(t));
		}
		t = source.transform.Find("Shield Parent/" + SFX_ITEM_SHIELD_LOOP);
		if(t != null) {
			StartCoroutine(warnLoopingSoundTimed(t));
		}
	}

	private void HandleAbilityRefill(EventParamsInfo epi) {
		GenericSFX(ABILITY_REFILLED);
	}

	/// <summary>
	/// Only sources whose name contains jetpack, checked case-insensitively, get the boost loop. It
	/// is requested as a 3D sound attached to the source object.
	/// </summary>
	private void LoopingPowerup(GameObject source) {
		bool execute = true;
		if(source == null) {
			Debug.LogWarning("Powerup event has no source object. Skipping.");
			execute = false;
		}

		if(execute) {
			if(source.name.ToLower().Contains("jetpack")) {
				EventParamsInfo parameters = new EventParamsInfo();
				parameters.Add("fileName", SFX_ITEM_BOOST_LOOP);
				parameters.Add("parentObject", source.transform.gameObject);
				SoundInfo_Game boostLoopSound = new SoundInfo_Game();
				boostLoopSound.fileName = SFX_ITEM_BOOST_LOOP;
				boostLoopSound.pitch = 1;
				// The 3D play request carries the file name and the object the loop should be
				// attached to.
				eventManager.SendEvent(AudioConstants.HANDLE_SOUND_PLAY_3D, parameters);
			}
		}
	}

	/// <summary>
	/// With a null source, a warning is logged and nothing plays. With a null overrideAudioID, the
	/// method returns without playing anything.
	/// </summary>
	private void Powerup(GameObject source, bool loopingSound, string overrideAudioID = null) {
		bool execute = true;
		if(source == null) {
			Debug.LogWarning("Powerup event has no source object. Skipping.");
			execute = false;
		}

		if(execute) {
			if(overrideAudioID != null) {
				SoundInfo_Game si = new SoundInfo_Game();

				// _loop is mangled if its sent to the manager. so strip them out.
				if(overrideAudioID.Contains("_loop")) {
					// The name is stripped before playback; for example, sfx_item_shield_loop
					// becomes sfx_item_shield.
					overrideAudioID = overrideAudioID.Replace("_loop", "");
				}
			    
				si.fileName = overrideAudioID;
				si.gameObject = source;
				si.pitch = 1;

				// New firing method for the audio manager.
				SPD_AudioManager asm = SPD_AudioManager.Instance;
				// Plays the sound through SPD_AudioManager attached to the source object, at pitch
				// 1.
				asm.playAudio(si);

				// Handle the looping powerups.
				this.LoopingPowerup(source);

				if(loopingSound) {
					// The warning coroutine looks for a child under the stripped name, which
					// matches the name passed to playAudio just above.
					StartCoroutine(warnLoopingSoundTimed(source.transform.Find(overrideAudioID)));
				}
				return;
			}
			else {
				return;
			}
		}
	}

	/// <summary>
	/// Unity passes true when the application gains focus, so the work below only runs on regaining
	/// focus.
	/// </summary>
	void OnApplicationFocus(bool paused) {
	    if (!paused) return;
		// Bridges the music only when music is on, no mega jump or run is in progress, no UI
		// transition is running, and a deactivation time was recorded.
		if (PlayerPrefManager.Instance.MusicState == DashEnums.Toggle.On && !inMegaJump && !gamePlaying && !GlobalUIManager.Instance.isTransitioning && GlobalPopupManager.Instance.timeOfDeactivation != null) {
			// Uses the first AudioClip object Unity finds as the clip whose remaining length is
			// measured.
			AudioClip currentPlayerMusic = (AudioClip)FindObjectOfType(typeof(AudioClip));
			if (currentPlayerMusic != null && currentPlayerMusic.length > 4) {
				// Remaining time is the clip length minus 4 seconds, minus the time since
				// deactivation. For example, a 60 s clip deactivated 50 s ago leaves 6 s, which is
				// capped to 3000 ms. If it was deactivated 58 s ago, the result is -2 s, which is
				// raised to 0.
				TimeSpan remainingTimeOfSong = TimeSpan.FromSeconds(currentPlayerMusic.length - 4) - (DateTime.Now - GlobalPopupManager.Instance.timeOfDeactivation.Value);
				int millisecondsToLeaveForBridging = (int)Math.Min(3000, Math.Max(0, remainingTimeOfSong.TotalMilliseconds));
				StartCoroutine(DelayUnpause(millisecondsToLeaveForBridging / 1000f));
			}
		} else {
			// When the bridging conditions fail, the current time is recorded if music is on, so
			// that the next focus gain can measure elapsed time. Otherwise the time is cleared.
			if (PlayerPrefManager.Instance.MusicState == DashEnums.Toggle.On) {
				GlobalPopupManager.Instance.timeOfDeactivation = DateTime.Now;
			} else {
				GlobalPopupManager.Instance.timeOfDeactivation = null;
			}
		}
	}

	private void HandleLoseFocus(EventParamsInfo epi) {
		// Turns off saving on every pref set while unfocused, and stops looping sound effects.
		// HandleRegainFocus turns saving back on.
		PlayerPrefManager.Instance.SetDoSaveOnSet(false);
		StopAllLoopingSFX();
	}

	private void HandleRegainFocus(EventParamsInfo epi) {
		PlayerPrefManager.Instance.SetDoSaveOnSet(true);
	}

	/// <summary>
	/// SFXSetting Off sends STOP_ALL_MUSIC, so this handler also runs when sound effects are
	/// switched off.
	/// </summary>
	private void HandleStopAllMusic(EventParamsInfo epi) {
		StopBackgroundMusic();
	}

	/// <summary>
	/// Clears all looping sound effects and the current music before starting the hangar music, so
	/// none of them carry over.
	/// </summary>
	private void EnteredHangerMusic(EventParamsInfo epi) {
		StopAllLoopingSFX();
		StopBackgroundMusic();
		BackgroundMusicPlayer.Instance.PlayAtHangarMusic();
	}

	/*
	 * Handle the setting of SFX Volume
	 */
	private void SFXSetting(EventParamsInfo epi) {
		// The state parameter must be present and hold a DashEnums.Toggle, because it is indexed
		// and cast directly. The new state is written to prefs before it is acted on.
		DashEnums.Toggle state = (DashEnums.Toggle)epi.params_["state"];
		PlayerPrefManager prefs = PlayerPrefManager.Instance;
		prefs.SFXState = state;
		switch (state) {
		case DashEnums.Toggle.On:
				// Turning sound effects on only re-levels the two sources named BrokenWorldSong or
				// BrokenWorldSong1, setting each to the music master volume.
				foreach (AudioSource sr in GameObject.FindObjectsOfType(typeof(AudioSource))) {

					if (sr.name.Equals("BrokenWorldSong") || sr.name.Equals("BrokenWorldSong1")) {
						if (Debug.isDebugBuild) {
							Debug.Log("Setting Volume for: " + sr.name);
						}
						sr.volume = 1f * prefs.MusicMasterVolume;
					}
				}
				break;
			case DashEnums.Toggle.Off:
				// Turning sound effects off stops everything SoundMaster plays and all looping
				// sound effects. It also sends STOP_ALL_MUSIC, which stops background music too.
				SoundMaster.Instance.stopAll();
				StopAllLoopingSFX();
				eventManager.SendEvent(STOP_ALL_MUSIC, new EventParamsInfo());
				break;
		}
	}

	/*
	 * Handle the setting of Music Volume
	 */
	private void MusicSetting(EventParamsInfo epi) {
		// The state parameter is indexed and cast directly like in SFXSetting, and the new state
		// is stored in prefs before use.
		DashEnums.Toggle state = (DashEnums.Toggle)epi.params_["state"];
		PlayerPrefManager prefs = PlayerPrefManager.Instance;
		prefs.MusicState = state;
		switch (state) {
			case DashEnums.Toggle.On:
				// When a current track exists it is resumed. Otherwise run music starts and the
				// run is marked as in play.
				if (BackgroundMusicPlayer.Instance.currentPlayerMusic != null) {
					BackgroundMusicPlayer.Instance.PlayCurrentMusic();
				} else {
					BackgroundMusicPlayer.Instance.StartRunMusic();
					gamePlaying = true;
					// iTween.AudioTo with volume 1, pitch 1 and time 0 sets the track music
					// straight to full volume and normal pitch.
					iTween.AudioTo(BackgroundMusicPlayer.Instance.trackMusicAudio, 1f, 1f, 0);
				}
				break;
			case DashEnums.Toggle.Off:
				// Turning music off also clears gamePlaying, so the romper sound and focus
				// bridging behave as outside a run.
				StopBackgroundMusic();
				gamePlaying = false;
				break;
		}
	}

	/*
	 * Play the save-me countdown sound
	 */
	private void HandleSavemeCountdown(EventParamsInfo epi) {
		GenericSFX(SFX_SAVEME_COUNTDOWN);
	}

	/*
	 * Play the countdown sound
	 */
	private void HandleCountdown(EventParamsInfo epi) {
		// Stops the current music, queues the track music as next, and turns off looping on every
		// track in the library before playing the three-count countdown sound.
		StopBackgroundMusic();
		BackgroundMusicPlayer.Instance.nextMusic = BackgroundMusicPlayer.Instance.trackMusicAudio;
		foreach (AudioSource source in BackgroundMusicPlayer.Instance.musicLibrary.musicTracks) {
			source.loop = false;
		}

		GenericSFX(SFX_FIELD_COUNTDOWN_3);
	}

	/*
	 * Play impact sound for hitting the water
	 */
	private void HandleGliderHitWater(EventParamsInfo epi) {
		GenericSFX(SFX_GLIDER_LAND_WATER);
	}

	/*
	 * Play impact sound for hitting the ground
	 */
	private void HandleGliderHitGround(EventParamsInfo epi) {
		GenericSFX(SFX_GLIDER_LAND_GROUND);
	}

	private void HandleStopAllLoopingSFX(EventParamsInfo epi) {
		StopAllLoopingSFX();
	}

	private void HandleAmbiance(EventParamsInfo epi) {
		GenericSFX(AMB_JUNGLE_LOOP);
	}

	/// <summary>
	/// Replays the cached track by its ToString name when the last music is set and differs from
	/// it. restoreVolume is false, so PlayBackgroundMusic keeps the current volume.
	/// </summary>
	private void ResumeCachedMusic() {
		string fileName = BackgroundMusicPlayer.Instance.lastMusic;
		if (fileName != null && !fileName.Equals(cachedBackgroundMusic)) {
			StopBackgroundMusic();
			EventParamsInfo newEPI = new EventParamsInfo();
			if (cachedBackgroundMusic != null) {
				newEPI.Add("fileName", cachedBackgroundMusic.ToString());
				newEPI.Add("restoreVolume", false);
				PlayBackgroundMusic(newEPI);
			}
		}
	}

	/// <summary>
	/// Marks the run as in play, clears the mega-jump flag, and fades music in. It then replays the
	/// last music through PlayBackgroundMusic when a cached track is set.
	/// </summary>
	private void HandleGameplayMusic(EventParamsInfo epi) {
		inMegaJump = false;
		gamePlaying = true;
		BackgroundMusicPlayer.Instance.FadeIn();

		if (cachedBackgroundMusic != null) {
			PlayBackgroundMusic(new EventParamsInfo().Add("fileName", BackgroundMusicPlayer.Instance.lastMusic));
			return;
		}
	}

	private void GliderJump(EventParamsInfo epi) {
		GenericSFX(SFX_GLIDER_JUMP);
	}

	
	private void GliderRestartAccel(EventParamsInfo epi) {
		GenericSFX(SFX_GLIDER_RESTART_ACCEL);
	}
	
	private void HandleGenericButton(EventParamsInfo epi) {
		GenericSFX(UI_BUTTON_PRESS);
	}

	private void HandleCostumeChange(EventParamsInfo epi) {
		GenericSFX(UI_COSTUMECHANGE);
	}

	private void HandleGenericPurchase(EventParamsInfo epi) {
		GenericSFX(UI_PURCHASE_ITEM);
	}

	private void HandleGliderPurchase(EventParamsInfo epi) {
		GenericSFX(SFX_PURCHASE_GLIDER);
	}

	private void HandleGliderTab(EventParamsInfo epi) {
		GenericSFX(UI_GLIDER_TAB);
	}

	private void HandlePurchaseUpgrade(EventParamsInfo epi) {
		GenericSFX(SFX_ITEM_PURCHASED);
	}

	private void DestroyedDefenderShield(EventParamsInfo epi) {
		Transform t = ((GameObject)epi.params_["parentObject"]).transform.Find("Shield Parent/" + SFX_ITEM_SHIELD_LOOP);
		if (t != null) {
			t.GetComponent<AudioSource>().Stop();
		}
		GenericSFX(SFX_ITEM_SHIELD_DESTROY);
	}

	private void DeactivateDefenderShield(EventParamsInfo epi) {
		Transform t = ((GameObject)epi.params_["parentObject"]).transform.Find("Shield Parent/" + SFX_ITEM_SHIELD_LOOP);
		if (t != null) {
			t.GetComponent<AudioSource>().Stop();
		}
	}

	private void ActivateDefenderShield(EventParamsInfo epi) {
		GenericSFX(SFX_ITEM_SHIELD_START);
		GameObject ob = (GameObject)epi.params_["parentObject"];
		Transform t = ob.transform.Find("Shield Parent");

		SoundInfo_Game shieldLoopSound = new SoundInfo_Game();
		shieldLoopSound.fileName = SFX_ITEM_SHIELD_LOOP;
		shieldLoopSound.pitch = 1;
		
		EventParamsInfo parameters = new EventParamsInfo();
		parameters.Add("fileName", SFX_ITEM_SHIELD_LOOP);
		parameters.Add("parentObject", t.gameObject);
		eventManager.SendEvent(AudioConstants.HANDLE_SOUND_PLAY_3D, parameters);
	}

	private void SaveMeSpent(EventParamsInfo epi) {
		if(epi.GetString("fileName").Contains("saveme")) {
			GenericSFX("sfx_saveme_spent");
		}
	}

	/// <summary>
	/// With music on, it caches the current music, fades it out, and starts DelayPlay. The jump
	/// sound always plays once, not through the ducker.
	/// </summary>
	private void HandleMegaJump(EventParamsInfo epi) {
		if (PlayerPrefManager.Instance.MusicState == DashEnums.Toggle.On) {
			CacheMusic();
			BackgroundMusicPlayer.Instance.FadeOut();
			StartCoroutine(DelayPlay());
		}

		// This sound name is a literal rather than one of the constants above.
		string fileName = "jump_amp_short_sfx";
		SoundInfo_Game mySound = new SoundInfo_Game();
		mySound.fileName = fileName;
		mySound.loop = false;
		mySound.sourceEventType = MEGA_JUMP;
		mySound.playThroughDucker = false;
		GenericSFX<SoundInfo_Game>(mySound);
	}

	private void ObstacleBump(EventParamsInfo epi) {
		GenericSFX(SFX_GLIDER_MED_HIT);
	}

	private void HandleDuck(EventParamsInfo epi) {
		GenericSFX(SFX_GLIDER_DUCK);
	}

	private void BoostPadUsed(EventParamsInfo epi) {
		GenericSFX(SPD_BOOSTPAD);
	}

	private void ProjectileCollision(EventParamsInfo epi) {
		GenericSFX(SFX_ITEM_MISSILE_EXPLODE);
	}

	private void FireTheMissile(EventParamsInfo epi)
	{
		GenericSFX(SFX_ITEM_MISSILE_LAUNCH);
	}
	private void FireProjectile(EventParamsInfo epi) {
		GenericSFX(SFX_ITEM_MISSILE_LAUNCH);
	}

	private void DuckedAnObstacle(EventParamsInfo epi) {
		GenericSFX(SFX_GLIDER_BUMP);
	}

	/// <summary>
	/// Restarts the engine loop on the glider child named after the 3D engine loop, fading it in
	/// from silence.
	/// </summary>
	private void StartGliderEngineLoop(EventParamsInfo epi) {
		Transform t = gliderLogic().gameObject.transform.Find(SFX_GLIDER_ENGINE_LOOP_3D);
		if (t != null) {
			AudioSource audioSource = t.GetComponent<AudioSource>();
			// Pitch is 0.35 × master volume × 2.5 × warthog boost. For example, master 1 and boost
			// 1 give 0.875, and master 0.8 with boost 1.2 give 0.84.
			audioSource.pitch = (.35f * PlayerPrefManager.Instance.MusicMasterVolume) * 2.5f * PowerupLogic.Instance.warthogBoostValue;
			// A volume left at 0 by StopGliderEngineLoop is restored to the saved
			// engineLoopVolume. Without this, the fade-in would have nothing to reach.
			if (audioSource.volume == 0f && engineLoopVolume > 0f) {
				audioSource.volume = engineLoopVolume;
			}
			// AudioFrom tweens from volume 0 up to the source's current volume over 3.7 s.
			iTween.AudioFrom(audioSource.gameObject, new Hashtable() { { "audiosource", audioSource }, { "volume", 0f }, { "time", 3.7f }, { "delay", 0f } });
			audioSource.Play();
		}
	}

	/// <summary>
	/// Saves the engine loop's volume and fades it to 0 over 1.4 s.
	/// </summary>
	private void StopGliderEngineLoop(EventParamsInfo epi) {
		Transform t = gliderLogic().gameObject.transform.Find(SFX_GLIDER_ENGINE_LOOP_3D);
		if (t != null) {
			AudioSource audioSource = t.GetComponent<AudioSource>();
			// A missing source or one already at 0 returns early, so the saved volume is never
			// overwritten with 0.
			if (audioSource == null || audioSource.volume == 0f) {
				return;
			}
			engineLoopVolume = audioSource.volume;
			iTween.AudioTo(audioSource.gameObject, new Hashtable() {
				{ "audiosource", audioSource },
				{ "volume", 0f },
				{ "time", 1.4f },
				{ "delay", 0f }
			});
		}
	}

	/// <summary>
	/// If time is slowed, it tweens the time scale from its current value back to 1 over one
	/// second, calling applyTimeScale on this object each update. For example, 0.5 rises to 1.
	/// </summary>
	private void HandleDoBoost(EventParamsInfo epi) {
		if (Time.timeScale < 1) {
			Hashtable hashTable = new Hashtable();
			hashTable.Add("from", Time.timeScale);
			hashTable.Add("to", 1f);
			hashTable.Add("time", 1f);
			hashTable.Add("onupdatetarget", this.gameObject);
			hashTable.Add("onupdate", "applyTimeScale");
			iTween.ValueTo(this.gameObject, hashTable);
		}
	}

	/// <summary>
	/// Plays the boost start sound, attaches a 3D boost loop to the glider at volume 0.85 and pitch
	/// 1, adds the chevron drum, and turns on the high-score lane indicator.
	/// </summary>
	private void HandleGateBoost(EventParamsInfo epi) {
		GenericSFX(SFX_ITEM_BOOST_START);

		EventParamsInfo parameters = new EventParamsInfo();
		parameters.Add("fileName", SFX_ITEM_BOOST_LOOP);
		// The loop is attached to the glider object; HandleEndBoost and WarnEndBoost later find it
		// as the glider child named SFX_ITEM_BOOST_LOOP.
		parameters.Add("parentObject", gliderLogic().gameObject);
        parameters.Add("volume", .85f);
        parameters.Add("pitch", 1.0f);
        eventManager.SendEvent(AudioConstants.HANDLE_SOUND_PLAY_3D, parameters);

		//Activate field chevron bass drum as well
		GenericSFX(SFX_FIELD_CHEVRON);
        eventManager.SendEvent(FlashLaneDropFX.INDICATOR_ON, new EventParamsInfo().Add("defaultFX", false).Add("highScoreFX", true));
	}

	private void HandleEndBoost(EventParamsInfo epi) {
		// Looks up the loop as a direct glider child. If it is not found, the stop sound still
		// plays.
		Transform t = gliderLogic().transform.Find(SFX_ITEM_BOOST_LOOP);
		if (t != null) {
			t.GetComponent<AudioSource>().Stop();
		}
		GenericSFX(SFX_ITEM_BOOST_STOP);
	}

	private void WarnEndBoost(EventParamsInfo epi) {
		// The end-of-boost warning only starts when the boost loop child exists.
		Transform t = gliderLogic().transform.Find(SFX_ITEM_BOOST_LOOP);
		if (t != null) {
			StartCoroutine(warnAudioEndBoost(t));
		}
	}

	/// <summary>
	/// Plays the boost-filled sound with the fixed extra arguments shown rather than the
	/// single-name form.
	/// </summary>
	private void HandleBoostFilled(EventParamsInfo epi) {
		GenericSFX(SPD_BOOSTFILLED, false, "Audio", 0.75f, 1.0f);
	}

	private void HandleWormSplosion(EventParamsInfo epi) {
		GenericSFX(SFX_ITEM_MISSILE_EXPLODE);
	}

	private void GliderDestroyed(EventParamsInfo epi) {
		GenericSFX(SFX_GLIDER_DESTROY);
	}

	private void GliderTakeDamage(EventParamsInfo epi) {
		GenericSFX(WARTHOG_TAKES_DAMAGE);
	}

	private void HandleTutorialCollision(EventParamsInfo epi) {
		GenericSFX(SFX_LOG_JUMP);
	}

	private void CraneDodge(EventParamsInfo epi) {
		GenericSFX(SFX_CRANE_JUMP);
	}

	private void BeginChangeLaneEvent(EventParamsInfo epi) {
		GenericSFX(SFX_GLIDER_LANECHANGE_01);
	}

	private void HandleCharacterCollision(EventParamsInfo epi) {
		GenericSFX(SPD_CRASH);
	}

	/// <summary>
	/// Plays the sound named in the filegroup parameter on the glider at pitch 1, through
	/// SPD_AudioManager.
	/// </summary>
	private void ObstacleKnockOff(EventParamsInfo epi) {
		string fileGroup = epi.GetString("filegroup");

		SoundInfo_Game si = new SoundInfo_Game();
		si.fileName = fileGroup;

		si.pitch = 1;

		// Compute the final target source for applying the powerup sound.
		GameObject finalTargetSource = null;

		finalTargetSource = gliderLogic().gameObject;
		si.gameObject = finalTargetSource;

		// New firing method for the audio manager.
		SPD_AudioManager asm = SPD_AudioManager.Instance;
		asm.playAudio(si);
	}

	/// <summary>
	/// Cycles through the twenty coin sounds. Starting from 0, the first coin plays _02, the 19th
	/// plays _20, and the 20th wraps the index to 0 and plays _01.
	/// </summary>
	private void OnCoinCollected(EventParamsInfo epi) {
		if (coinPitchToPlay < 19) {
			coinPitchToPlay++;
		} else {
			coinPitchToPlay = 0;
		}

		string sfxName = "sfx_collect_coin_";
		string sfxNumber = "";

		// Indices 0 to 8 become 01 to 09 with a leading zero, and 9 to 19 become 10 to 20.
		if (coinPitchToPlay < 9) {
			sfxNumber = "0" + (coinPitchToPlay + 1).ToString();
		} else {
			sfxNumber = (coinPitchToPlay + 1).ToString();
		}

		sfxName += sfxNumber;

		SoundInfo_Game coinSound = new SoundInfo_Game();
		coinSound.fileName = sfxName;
		coinSound.loop = false;
		coinSound.sourceEventType = COIN_COLLECTED;
		coinSound.playThroughDucker = false;
		coinSound.initAcceleration = 1.1f;
		// Pitch is 1 plus coinPitchToAdd. The coin sound is tagged COIN_COLLECTED, does not loop
		// and bypasses the ducker.
		coinSound.pitch = 1f + coinPitchToAdd;

		GenericSFX<SoundInfo_Game>(coinSound);
	}

	/// <summary>
	/// The coin splitter handlers only set and clear this flag.
	/// </summary>
	private void ActivateCoinSplitter(EventParamsInfo epi) {
		coinSplitterActivated = true;
	}

	private void DeactivateCoinSplitter(EventParamsInfo epi) {
		coinSplitterActivated = false;
	}

	/// <summary>
	/// Runs RegisterButtonSow as a coroutine with the HUD event's parameters.
	/// </summary>
	public void RegisterButtonSFX(EventParamsInfo epi) {
		StartCoroutine(RegisterButtonSow(epi));
	}

	/// <summary>
	/// Subscribes MysteryBoxButton to the spawned box's press event. The GameObject parameter must
	/// carry a MysteryBoxLogic component, and each spawn adds one subscription to that box.
	/// </summary>
	public void MysteryBoxSpawned(EventParamsInfo epi) {
		MysteryBoxLogic mbl = epi.GetGameObject("GameObject").GetComponent<MysteryBoxLogic>();

		// Add a listener to the box.
		mbl.onMysteryBoxPress += MysteryBoxButton;
	}

	public void MysteryBoxEvent(EventParamsInfo epi) {
		GenericSFX(SFX_MYSTERY_BOX);
	}

	/// <summary>
	/// Only logs; the mystery box sound itself is played by MysteryBoxEvent.
	/// </summary>
	public void MysteryBoxButton(F_Button button) {
		Debug.Log("---> MysteryBoxEvent");
	}

	/// <summary>
	/// These button callbacks take an F_Button so they can be attached directly as button handlers.
	/// Each one ignores the button and plays a single UI sound.
	/// </summary>
	public void GenericButtonSFX(F_Button button) {
		GenericSFX(UI_BUTTON_PRESS);
	}

	public void TabButton(F_Button button) {
		GenericSFX(UI_TAB);
	}

	public void WindowClosedButton(F_Button button) {
		GenericSFX(UI_WINDOW_CLOSED);
	}

	public void DropDownButton(F_Button button) {
		GenericSFX(UI_DROPDOWN);
	}

	public void SelectButton(F_Button button) {
		GenericSFX(UI_SELECT_BUTTON);
	}

	public void ShopButton(F_Button button) {
		GenericSFX(UI_BUTTON_SHOP);
	}

	public void BackButton(F_Button button) {
		GenericSFX(UI_BUTTON_BACK);
	}

	public void GliderScrollButton(F_Button button) {
		GenericSFX(UI_SCROLL_GLIDER_TOUCH);
	}

	public void GliderTabButton(F_Button button) {
		GenericSFX(UI_GLIDER_TAB);
	}

	public void CashPurchaseButton(F_Button button) {
		GenericSFX(UI_BUTTON_CASH_PURCHASE);
	}

	public void SwoopInButton(F_Button button) {
		GenericSFX(UI_SWOOP_IN_BUTTON);
	}

	/// <summary>
	/// Locked buttons share the glider scroll touch sound.
	/// </summary>
	public void LockedButton(F_Button button) {
		GenericSFX(UI_SCROLL_GLIDER_TOUCH);
	}
	
	/// <summary>
	/// Plays the purchase sound, then forwards the same parameters as a DID_PURCHASE event.
	/// </summary>
	public void OnPurchaseSuccess(EventParamsInfo epi) {
		GenericSFX(UI_PURCHASE);
		eventManager.SendEvent(Profile.DID_PURCHASE, epi);
	}

	/// <summary>
	/// Swaps the background music to the track resolved for the given file name unless the event's
	/// toggle setting says Off.
	/// </summary>
	protected void PlayBackgroundMusic(EventParamsInfo epi) {

		string toggleAudioSetting = epi.GetString("toggleAudioSetting");
		DashEnums.Toggle toggleState = DashEnums.Toggle.On;

		// A missing toggleAudioSetting leaves the state On, so music plays by default.
		if (prefIsNotNull(toggleAudioSetting)) {
			toggleState = parseToggleState(toggleAudioSetting);
		}

		if (toggleState == DashEnums.Toggle.Off) {
			return;
		}

		string fileName = epi.GetString("fileName");
		// restoreVolume defaults to true; ResumeCachedMusic passes false to keep the current
		// volume.
		bool restoreVolume = epi.GetBool("restoreVolume", true);

		// The file name is resolved through GetBackgroundMusicForRandomLevel. A null result is
		// logged as an error and the music is left unchanged.
		string bgMusic = BackgroundMusicPlayer.Instance.GetBackgroundMusicForRandomLevel(fileName);

		if (bgMusic != null) {
			// The current music is stopped before the change.
			BackgroundMusicPlayer.Instance.StopCurrentMusic();
			BackgroundMusicPlayer.Instance.ChangeMusic(bgMusic, restoreVolume);
		} else {
			Debug.LogError("background music is null for filename = " + fileName);
		}
	}

	/// <summary>
	/// Changes music straight to the given file name, with no toggle check and no lookup.
	/// </summary>
	protected void PlayBackgroundMusicForTrack(EventParamsInfo epi) {
		string fileName = epi.GetString("fileName");
		BackgroundMusicPlayer.Instance.ChangeMusic(fileName);
	}

	/// <summary>
	/// Starts music with a volume curve, defaulting to 2 seconds, unless the toggle setting says
	/// Off.
	/// </summary>
	protected void PlayBackgroundMusicWithCurve(EventParamsInfo epi) {
		string fileName = epi.GetString("fileName");
		string toggleAudioSetting = epi.GetString("toggleAudioSetting");
		float soundVolumeCurveDuration = epi.GetFloat("soundVolumeCurveDuration", 2f);

		if (prefIsNotNull(toggleAudioSetting) && parseToggleState(toggleAudioSetting) == DashEnums.Toggle.Off) {
			return;
		}

		// If a track is already set and its audio time is not 0, the call returns, so a playing
		// track is not restarted.
		if (BackgroundMusicPlayer.Instance.lastMusic != null && BackgroundMusicPlayer.Instance.currentPlayerMusic != null && BackgroundMusicPlayer.Instance.currentPlayerMusic.audio.time != 0) {
			return;
		}

		// Records the file name as the last background music before the curved change begins.
		GlobalUIManager.Instance.lastBackgroundMusic = fileName;
		BackgroundMusicPlayer.Instance.ChangeMusicWithCurve(fileName, soundVolumeCurveDuration);
	}
}
