using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows icons for AI racers near the player, refreshed every updateInterval seconds of race time.
/// </summary>
public class AIProximityBar : BaseMonoBehaviour
{
    [SerializeField]
    private tk2dSprite[] aiIcons;

    [SerializeField]
    private float updateInterval;

    [SerializeField]
    private float maxDistance;

    [SerializeField]
    private float scaleMin;

    [SerializeField]
    private float scaleMax;

    private float maxDistanceSqr;

    private float updateCooldown;

    protected override void Awake()
    {
        base.Awake();

        // Cached squared so distances are compared without a square root; later changes to
        // maxDistance are not picked up.
        maxDistanceSqr = maxDistance*maxDistance;
    }

    private void Update()
    {
        // throttle updates to opponent bar
        updateCooldown -= RaceTimer.DeltaTime;

        if(updateCooldown < 0)
        {
            // Adding the interval instead of resetting keeps the average rate, e.g. interval 0.2
            // and cooldown -0.05 give 0.15.
            updateCooldown += updateInterval;
            UpdateIcons();
        }
    }

    private void UpdateIcons()
    {
        List<RacerPosition> racerPositions = AIRacerManager.RacerPositions;
        int racerCount = racerPositions.Count;

        int nearbyRacerCount = 0;

        if(racerCount > 0)
        {
            const int maxRacersTracked = 10;

            // Holds at most ten entries, fewer when there are fewer racers.
            RacerPosition[] playerNeighbors = new RacerPosition[Mathf.Min(maxRacersTracked, racerCount)];

            // this finds the ten closest vehicles, which could include the player. since the player
            // is always #1, it's okay if they are included. this opponent bar doesn't consider the
            // player an opponent
            
            // the actually closest racers are the ones we'll probably see icons for soonest,
            // so this is a pretty good way to figure out which ones to show
            for(int i = 0; i < racerPositions.Count; ++i)
            {
                // Racers past the end of the player's spline are ignored, unless the race runs
                // without a player.
                if(racerPositions[i].splineIndex >= SceneSetup.Instance.Arcs[SceneSetup.Rank.PLAYER].Spline.Length && ConstantsUtil.RACE_WITHOUT_PLAYER == false)
                {
                    continue;
                }
                if(racerPositions[i].racer == null)
                {
                    continue;
                }
                if(AIRacerManager.GetPlayerOpponent() != null && racerPositions[i].racer == AIRacerManager.GetPlayerOpponent())
                {
                    continue;
                }
                
                // The first ten list indices fill their own slots, and skipped racers leave nulls.
                // Later racers replace the first tracked slot that is farther away, not
                // necessarily the farthest one.
                if(i < maxRacersTracked)
                {
                    playerNeighbors[i] = racerPositions[i];
                }
                else
                {
                    // replace one of the tracked neighbors if this one is closer.
                    for(int j = 0; j < playerNeighbors.Length; ++j)
                    {
                        if(playerNeighbors[j] != null && playerNeighbors[j].racer != null && playerNeighbors[j].distanceSqr > racerPositions[i].distanceSqr)
                        {
                            playerNeighbors[j] = racerPositions[i];
                            break;
                        }
                    }
                }

                // find out how many of them are close enough to the player
                nearbyRacerCount = 0;
                
                foreach(RacerPosition nearbyRacer in playerNeighbors)
                {
                    if(nearbyRacer != null && nearbyRacer.distanceSqr <= maxDistanceSqr)
                    {
                        if(nearbyRacerCount < aiIcons.Length)
                        {
                            AssignIcon(aiIcons[nearbyRacerCount], nearbyRacer);
                        }
                        nearbyRacerCount += 1;
                    }
                }
            }
        }

        // disable unused icons
        for(int i = nearbyRacerCount; i < aiIcons.Length; ++i)
        {
            aiIcons[i].gameObject.SetActive(false);
        }
    }

    private void AssignIcon(tk2dSprite icon, RacerPosition racerPosition)
    {
        // Gives 1 at distance 0 and 0 at maxDistance; e.g. maxDistance 100 and distance 25 give
        // 0.75. Beyond maxDistance the value is negative, and Vector3.Lerp clamps it to scaleMin.
        float lerpValue = 1 - Mathf.Sqrt(racerPosition.distanceSqr)/maxDistance;
        
        icon.scale = Vector3.Lerp(Vector3.one*scaleMin, Vector3.one*scaleMax, lerpValue);
        icon.gameObject.SetActive(true);
    }

    public class RacerPosition
    {
        public GameObject racer;
        public float distanceSqr;
        public int splineIndex;
    }
}
