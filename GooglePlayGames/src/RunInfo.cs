/*
 * Process-wide static fields hold one run's details, such as score, coins, lane and track, along
 * with counters such as races completed and boosts used; ClearRunInfo resets only the score.
 */
using UnityEngine;

public class RunInfo
{
	public static int score = 0;
	public static int coinsCollected;
	public static float distanceFromStart;
	public static float timeAtStart;
	public static int lane;
	public static string lastAction;
	public static string tileName;
	
	public static int racesCompleted;
	public static int racesWon;
	public static int saveMesUsed;
	public static string endCause;
	public static int boostsUsed;
	public static int attacksUsed;
	public static bool newHighScore;
	public static bool adWatched;
	public static bool isRetry;
	public static string track;
	public static bool isEvent;
	
	/// <summary>
	/// Only score returns to zero here; every other field keeps its previous value after this call.
	/// </summary>
	public static void ClearRunInfo()
	{
		score = 0;
	}
}
