/*
 * Singleton event listener holding the highest score multiplier level.
 */
using UnityEngine;

public class ScoreMultiplierManager : SingletonManager<ScoreMultiplierManager>, F_EventListener
{
	public const int SCORE_MULTIPLIER_LEVELMAX = 100;
}
