/*
 * One daily-race streak day: its number, reset time and reward per place.
 */
using System;
using UnityEngine;

public class DailyChallenge
{
	public int			streakDay;
	public TimeSpan		resetTime;
	public MissionReward[] reward;
}
