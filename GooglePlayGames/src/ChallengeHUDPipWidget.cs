/*
 * Lights one HUD pip for each completed challenge and redraws on every completion or progress
 * event heard while enabled. When warnings are on and challenges are pending, it flashes the pips
 * after the completed ones and spawns tinted duplicates. After a delay it sweeps a flicker over
 * all pips and slides the duplicates back. Otherwise a completion just runs the flicker sweep.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class ChallengeHUDPipWidget : BaseMonoBehaviour, F_EventListener
{
	[SerializeField] private GameObject[] challengePipsOn;
	[SerializeField] private bool playWarningAnimation;
	/// <summary>
	/// Set while a warning sequence runs, so a second event doesn't start another one;
	/// AddItemsToCollectionAfter clears it.
	/// </summary>
	private bool warningAnimPlaying;
	private void Awake()
	{
		warningAnimPlaying = false;
	}

	private void OnEnable()
	{
		EventManager.Instance.AddListener(PointsTracker.CHALLENGE_COMPLETED, this.MissionCompleteHandler);
		EventManager.Instance.AddListener(PointsTracker.CHALLENGE_GAMEPLAY_PROGRESS, this.MissionProgressHandler);
	}

	private void OnDisable()
	{
		EventManager.Instance.RemoveListener(PointsTracker.CHALLENGE_COMPLETED, this.MissionCompleteHandler);
		EventManager.Instance.RemoveListener(PointsTracker.CHALLENGE_GAMEPLAY_PROGRESS, this.MissionProgressHandler);
	}

	private void MissionCompleteHandler(EventParamsInfo epi)
	{
        this.UpdatePips(epi.ChallengeEventInfo.numCompleted, epi.ChallengeEventInfo.numPending);
	}

	private void MissionProgressHandler(EventParamsInfo epi)
	{
		this.UpdatePips(epi.ChallengeEventInfo.numCompleted, epi.ChallengeEventInfo.numPending);
	}

	private void UpdatePips(int numComplete, int numPending)
	{
		bool isComplete = numComplete > 0;
		for (int i = 0, l = challengePipsOn.Length; i < l; ++i)
		{
			// Pip i is lit when i + 1 <= numComplete; with 2 completed and 5 pips, pips 0 and 1
			// are on.
			challengePipsOn[i].SetActive((i + 1) <= numComplete);
		}

		if (isComplete == true)
		{
			if (this.playWarningAnimation == true && this.warningAnimPlaying == false
			    && numPending > 0)
			{
				warningAnimPlaying = true;
				List<F_Animator> addList = new List<F_Animator>();
				int highIndex = 0;
				int color = ColorConstants.hudPurpleBlue;
				// Runs min(completed, pending, pips) times, stepping two pips at a time from the
				// first unlit one. Example: 2 completed, 3 pending and 6 pips give indexes 2 and
				// 4. Pip 2 itself flickers, and a duplicate of pip 4 is tinted hudFrequency
				// because the colour switches after the first pass. An index past the last pip
				// ends the loop.
				for (int i = 0, l = MathUtils.Min(numComplete, numPending, challengePipsOn.Length); i < l; ++i )
				{
					int currentIndex = numComplete + (i * 2);
					F_Animator anim;
					if (currentIndex > challengePipsOn.Length - 1)
					{
						break;
					}
					else if (i != 0)
					{
						GameObject dupe = DashCommon.Instantiate(challengePipsOn[currentIndex], challengePipsOn[currentIndex].transform.parent) as GameObject;
						anim = dupe.GetComponent<F_Animator>();
                        dupe.GetComponent<IncreaseTransform>().CycleColor(color);
						addList.Add(anim);
					}
					else
					{
						anim = challengePipsOn[currentIndex].GetComponent<F_Animator>();
						highIndex = currentIndex;
                        challengePipsOn[currentIndex].GetComponent<IncreaseTransform>().FlickerColor(showWhite: true);
					}

					anim.AddEventHandler("Fade5Out", "OnStart", AudioEventNames.HudCompleteMissionClicking, tk2dAnimationTrigger.Time.AtStart);
					anim.Play("Fade5Out");

					if (color == ColorConstants.hudPurpleBlue)
					{
						color = ColorConstants.hudFrequency;
					}
				}

				// Only duplicates are slid back later, so with none there is nothing to schedule.
				if(addList.Count > 0)
				{
					StartCoroutine(AddItemsToCollectionAfter(1f, addList, highIndex, 0));
				}
			}
			else
			{
				StartCoroutine(DoSpriteInOut());
			}
		}
	}

	private IEnumerator DoSpriteInOut()
	{
		for (int i = 0, l = challengePipsOn.Length; i < l; ++i)
		{
			GameObject pip = challengePipsOn[i];
		    pip.GetComponent<IncreaseTransform>().FlickerColor(showWhite: true);
			yield return new WaitForSeconds(0.2f);
		}
	}

	/// <summary>
	/// Waits the delay and a full flicker sweep (0.2 s per pip) before sliding the duplicates back.
	/// It then redraws with anims.Count pips lit and none pending, which takes the plain sweep
	/// branch.
	/// </summary>
	private IEnumerator AddItemsToCollectionAfter(float delay, List<F_Animator> anims, int highIndex, int numComplete)
    {
		yield return new WaitForSeconds(delay);
		yield return StartCoroutine(DoSpriteInOut());
		warningAnimPlaying = false;
        for (int i = 0, l = anims.Count; i < l; ++i)
        {
            anims[i].AddEventHandler("SlideBackBy15Reverse", "OnStart", AudioEventNames.HudCompletePegSpawn, tk2dAnimationTrigger.Time.AtStart);
            anims[i].Play("SlideBackBy15Reverse");
        }
        UpdatePips(numComplete + anims.Count, 0);
		anims.Clear();
	}

	private void OnDestroy()
    {
        EventManager.Instance.RemoveListener(CarouselItemsInfo.CAROUSEL_INFO_REFRESH, this.MissionCompleteHandler);
        EventManager.Instance.RemoveListener(CarouselItemsInfo.CAROUSEL_INFO_REFRESH, this.MissionProgressHandler);
    }
}
