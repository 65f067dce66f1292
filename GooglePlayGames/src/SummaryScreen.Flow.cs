using System.Collections;
using UnityEngine;

/// <summary>
/// The summary's flow: the rider is set up a frame after the screen starts; the results are
/// revealed one after the other, the score and coins counting up; replay starts the race again,
/// and home goes back to the main menu.
/// </summary>
public partial class SummaryScreen
{
	private IEnumerator CoDelaySetupPlayer()
	{
		yield return null;
		SetupPlayer();
	}

	/// <summary>
	/// Shows the score counting up over SCORE_COUNT_DURATION, then the coins over
	/// COIN_COUNT_DURATION, then the race place and the challenges; the event scores are saved and
	/// the tutorial hand shown.
	/// </summary>
	private IEnumerator CoHandleAnimation()
	{
		int finalScore = ScoreGameLogic.instance.GetScore(ScoreGameLogic.ScoreValues.SCORE_COMPLETE);
		DetermineIfNewHighScore();
		SaveEventLeaderboardScore();

		scoreContainerAnimator.gameObject.SetActive(true);
		yield return StartCoroutine(CoCountUp(score, finalScore, SCORE_COUNT_DURATION));

		coinsContainerAnimator.gameObject.SetActive(true);
		yield return StartCoroutine(CoCountUp(coinQuantityCollectedText, RunInfo.coinsCollected, COIN_COUNT_DURATION));

		SetupRacePlaceDisplay();
		challengesContainer.SetActive(true);
		DisplayTutorialHandForTutorial();
	}

	private IEnumerator CoCountUp(TextMeshPlus counter, int total, float duration)
	{
		float elapsed = 0f;
		while (elapsed < duration)
		{
			counter.text = ((int)(total * elapsed / duration)).ToString(NUMBER_FORMAT, wholeNumbers);
			elapsed += Time.deltaTime;
			yield return null;
		}
		counter.text = total.ToString(NUMBER_FORMAT, wholeNumbers);
	}

	/// <summary>
	/// A frame after the music stops, the race starts again with the same track, rider and glider:
	/// the summary closes, the last race's scene going with it, and a frame later the new one starts.
	/// </summary>
	private IEnumerator CoHandleReplayButtonOnClick()
	{
		yield return null;
		GameManager.Instance.Invoke("StartRace", 0f);
		F_StateManager.self.SwitchScreen(StateController.instance.RaceState);
	}

	/// <summary>
	/// The buttons' art shows their highlight; nothing else changes on the screen.
	/// </summary>
	private void ButtonHighlightHandler(F_Button button)
	{
	}

	private void HomeButtonOnClick(F_Button button)
	{
		F_PanelManager.Instance.GoToPanel(DashEnums.PanelName.MainMenu);
	}
}
