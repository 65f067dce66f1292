/*
 * Drives a reward level bar and multiplier labels from RewardProgressTracker. Start and each
 * update_score_multipilers event schedule a snap of the bar, a second later, to the share of the
 * current level reached; the event also rewrites the current and next multiplier labels.
 * UpdateBarUI runs the animated path: GoToPosition moves the bar forward by the experience gained.
 * DoSecondPartOfAnimation then finishes inside an animator callback that clears isAnimating,
 * copies VisualExperience into PreviousExperience, sends a finish event and saves a profile that
 * has an account.
 */
using Cytera.Valrevex.Common.SEDFSM;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VisualRewardProgress : BaseMonoBehaviour, F_EventListener
{
    /// <summary>
    /// Bar position in width units, shared by both animation halves; the snap and the end of an
    /// animation reset it to 0.
    /// </summary>
    private float animatedBarPos = 0f;
    /// <summary>
    /// Set by GoToPosition and cleared only in the animator callback; while it is set, UpdateBarUI
    /// does nothing.
    /// </summary>
    private bool isAnimating = false;
    private int expForPart2 = 0;
    private float ANIMATION_TIME = 2f;

    [SerializeField]
    private LocalizableTextMesh rewardType;

    [SerializeField]
    private tk2dTextMesh currentMultipler;

    [SerializeField]
    private tk2dTextMesh nextMultipler;

    [SerializeField]
    private tk2dTextMesh percentageText;

    [SerializeField]
    private tk2dUIProgressBar progressBar;

    [SerializeField]
    private F_Animator nextMultiplerCircle;

    [SerializeField]
    private F_Animator currentMultiplerCircle;

    protected override void Start()
    {
        F_EventRouter.RegisterListener("update_score_multipilers", UpdateScoreMultipilers);
        UpdateMultiplierUI();
    }

    ///<summary>
    ///Removes event listeners
    ///</summary>
    protected void OnDestroy()
    {
        F_EventRouter.RemoveListener("update_score_multipilers", UpdateScoreMultipilers);
    }

    private void UpdateScoreMultipilers(EventParamsInfo epi)
    {
        // UpdateCurrentMultiplier writes both labels; UpdateNextMultiplier then rewrites the next
        // label only when the next level is within STATIC_MULTIPLIER_AT_LEVEL.Count.
        UpdateCurrentMultiplier();
        UpdateNextMultiplier();
        UpdateMultiplierUI();
    }

    private void UpdateCurrentMultiplier()
    {
        int latestLevel = RewardProgressTracker.LevelAt(RewardProgressTracker.VisualExperience);
        currentMultipler.text = "" + RewardProgressTracker.MultiplierAtLevel[latestLevel];
        nextMultipler.text = "" + RewardProgressTracker.MultiplierAtLevel[latestLevel + 1];
    }

    private void UpdateNextMultiplier()
    {
        int nextLevel = RewardProgressTracker.LevelAt(RewardProgressTracker.VisualExperience) + 1;

        if (nextLevel <= RewardProgressTracker.STATIC_MULTIPLIER_AT_LEVEL.Count)
        {
            nextMultipler.text = "" + RewardProgressTracker.MultiplierAtLevel[nextLevel];
        }
    }

    private void UpdateMultiplierUI()
    {
        // Stops only a pending delayed UI update; a running GoToPosition continues.
        StopCoroutine("UpdateUINoAnimationInOneSec");
        // Restarting means only one snap is pending: several updates within a second give a single
        // snap one second after the last.
        StartCoroutine("UpdateUINoAnimationInOneSec");
    }

    private void UpdateBar(EventParamsInfo epi)
    {
        DoAnimateBar();
    }

    private void DoAnimateBar()
    {
        UpdateBarUI(RewardProgressTracker.PreviousExperience, RewardProgressTracker.VisualExperience);
    }

    private void UpdateBarUI(int previousExp, int currentExp)
    {
        int finalExp = currentExp;
        int initExp = previousExp;
        int nextLevel;
        int prevlevel;

        // At or above EXPERIENCE_FOR_MAX_MULTS, the target is one level past the starting level;
        // below it, the target is the level the final experience lies in. A LevelAt of 22 for the
        // start is treated as 21.
        if (finalExp >= RewardProgressTracker.EXPERIENCE_FOR_MAX_MULTS)
        {
            prevlevel = RewardProgressTracker.LevelAt(initExp);
            prevlevel = prevlevel == 22 ? 21 : prevlevel;
            nextLevel = RewardProgressTracker.LevelAt(initExp) + 1;
        }
        else
        {
            prevlevel = RewardProgressTracker.LevelAt(initExp);
            prevlevel = prevlevel == 22 ? 21 : prevlevel;
            nextLevel = RewardProgressTracker.LevelAt(finalExp);
        }

        if (isAnimating == false)
        {
            // expForPart2 is the experience still needed from finalExp to the target level's
            // threshold.
            expForPart2 = RewardProgressTracker.ExperienceNeededForLevel(nextLevel) - finalExp;
            Debug.Log("######### Experience: " + expForPart2 + " =  " + RewardProgressTracker.ExperienceNeededForLevel(nextLevel) + " - " + finalExp);

            // Both parts scale experience to bar width over the span between the two thresholds.
            // With width 300, thresholds 100 and 400, and experience going from 150 to 250: the
            // scale is 1, part1 is 100, expForPart2 is 150 and part2 is 150.
            float part1 = (finalExp - initExp) * ((progressBar.fullBarWidth) / (RewardProgressTracker.ExperienceNeededForLevel(nextLevel) - RewardProgressTracker.ExperienceNeededForLevel(prevlevel)));
            float part2 = expForPart2 * ((progressBar.fullBarWidth) / (RewardProgressTracker.ExperienceNeededForLevel(nextLevel) - RewardProgressTracker.ExperienceNeededForLevel(prevlevel)));

            // The operands are ints, so the division truncates: 250 experience between thresholds
            // 100 and 400 gives 150 × 100 / 300 = 50, shown as 50%.
            float percent = (RewardProgressTracker.VisualExperience - RewardProgressTracker.ExperienceNeededForLevel(nextLevel - 1)) * 100 / (RewardProgressTracker.ExperienceNeededForLevel(nextLevel) - RewardProgressTracker.ExperienceNeededForLevel(nextLevel - 1));

            percentageText.text = ((int)percent).ToString() + "%";

            // The ratio is a float division. With no experience gained it is zero.
            StartCoroutine(GoToPosition(part1, part2, finalExp != initExp ? (expForPart2 * 1f) / (finalExp - initExp) : 0f));
        }
    }

    /// <summary>
    /// Sets the bar straight to the share of the current level's experience gained.
    /// </summary>
    private void UpdateBarUINoAnimation()
    {
        int experience = RewardProgressTracker.VisualExperience;
        int level = RewardProgressTracker.LevelAt(experience);
        int levelStart = RewardProgressTracker.ExperienceNeededForLevel(level);
        int levelEnd = RewardProgressTracker.ExperienceNeededForLevel(level + 1);
        // Equal thresholds give a full bar. With 250 experience between 100 and 400, the ratio is
        // 0.5 and the text is 50%.
        float ratio = levelEnd > levelStart ? Mathf.Clamp01((float)(experience - levelStart) / (levelEnd - levelStart)) : 1f;

        // Reset so that a later animation starts from the bar's start.
        animatedBarPos = 0;
        progressBar.value = ratio;
        percentageText.text = ((int)(ratio * 100)).ToString() + "%";
    }

    /// <summary>
    /// Starts the from begining again.
    /// </summary>
    public void StartFromBeginingAgain()
    {
        UpdateBarUINoAnimation();
        UpdateMultiplierUI();
    }

    IEnumerator UpdateUINoAnimationInOneSec()
    {
        yield return new WaitForSeconds(1f);

        UpdateBarUINoAnimation();
    }

    IEnumerator GoToPosition(float part1, float rest, float resetBarPercent)
    {
        isAnimating = true;
        yield return new WaitForSeconds(.5f);

        float toPos = progressBar.fullBarWidth * progressBar.value;

        // Steps by width / (24 * ANIMATION_TIME * frame rate) each frame. With width 300, time 2
        // and 30 fps that is about 0.21. The end point uses the bar value taken before the loop.
        while (animatedBarPos < part1 + toPos)
        {
            // The value is written before the step, so the last value set sits just below the
            // target.
            progressBar.value = animatedBarPos / progressBar.fullBarWidth;
            animatedBarPos += progressBar.fullBarWidth / (24 * ANIMATION_TIME * AppDevSession.FloatFrameRate);
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForEndOfFrame();

        //Wait 0.5 second until next animation
        yield return new WaitForSeconds(.5f);

        DoSecondPartOfAnimation(rest, resetBarPercent);

        yield return null;
    }

    private void DoSecondPartOfAnimation(float rest, float resetBarPercent)
    {
        // The multiplier animation's completion calls OnAnimComplete, which starts its going-out
        // animation.
        ScoreMultipilerAnimController.Instance.StartGoingUpAnimation(OnAnimComplete);

        float time = 0.5f;
        float originPos = 0f;
        float dest = progressBar.fullBarWidth * resetBarPercent;

        progressBar.gameObject.GetComponent<F_Animator>().Animate("animation_reward_level_bar", (e) =>
            {
                progressBar.value = animatedBarPos / progressBar.fullBarWidth;
                // This loop runs without yielding, so it finishes within one callback; only its
                // last value before the target is left on the bar.
                while (animatedBarPos < rest + progressBar.fullBarWidth * resetBarPercent)
                {
                    progressBar.value = animatedBarPos / progressBar.fullBarWidth;
                    animatedBarPos += progressBar.fullBarWidth / (24 * ANIMATION_TIME * AppDevSession.FloatFrameRate);
                }

                // Afterwards PreviousExperience equals VisualExperience, so a repeated UpdateBarUI
                // sees no gain.
                RewardProgressTracker.PreviousExperience = RewardProgressTracker.VisualExperience;

                animatedBarPos = 0;
                isAnimating = false;

                EventParamsInfo fParams = F_EventRouter.CreateEventParams();
                fParams.stringParam1 = "from_reward_progress_animation_finished";
                F_EventRouter.SendEvent(fParams);

                if (PlayerProfileManager.Instance.ActiveProfile.HasAccount)
                    PlayerProfileManager.Instance.ActiveProfile.Save(true);
            });
    }

    public void OnAnimComplete()
    {
        ScoreMultipilerAnimController.Instance.StartGoingOutAnimation();
    }
}
