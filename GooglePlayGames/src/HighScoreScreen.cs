/*
 * The high-score popup. Opening it hides the Facebook button and runs SetupPopup. SetupPopup
 * announces the setup, rebuilds the rider preview at characterAnchor, registers the countdown
 * listeners that OnDestroy removes, and sends mission completions for reached thresholds.
 * FillScore then writes the total score and reports it to the backend. The Facebook click opens a
 * half-size share dialog with the localized text, the score and a screenshot from socialScript.
 */
using System;
using System.Collections.Generic;
using Zenmetor.Localization;
using UnityEngine;

public class HighScoreScreen : PopUpGOAbstract, F_EventListener
{
    public const string HIGHSCORE_ACTIVATE = "highscoreActivate";
    public const string HIGHSCORE_DEACTIVATE = "highscoreDeactivate";
    public const string PAUSE_COUNTDOWN = "highScorePauseCountdown";
    public const string START_COUNTDOWN = "highScoreStartCountdown";

    public delegate void ImagePostWithMessageDelegate(Texture2D image, string message);

    [SerializeField]
    private TextMeshPlus scoreText;

    [SerializeField]
    private F_Button facebookButton;

    [SerializeField]
    private List<GameObject> particleFlashes;

    [SerializeField]
    private List<F_Animator> barAnimators;

    [SerializeField]
    private F_Animator newHighScoreTextAnimator;

    [SerializeField]
    private F_Animator highScoreNumberAnimator;

    [SerializeField]
    private GameObject highScoreBurstParticle;

	[SerializeField]
	private F_Animator facebookContainerAnimator;
    [SerializeField]
	private F_Animator facebookPromptAnimator;

	[SerializeField]
	private Transform characterAnchor;

    private const float INITIAL_DELAY = 0.5f;
    private const float FLASH_TIME    = 0.05f;
    private const float BAR_TIME      = 0.025f;

    private PopUp_Waiting postWaitingPopup;
    private PopUp_SimpleOk_FacebookDismissable okPopup;

    [SerializeField]
    private SummarySocial socialScript;

    private const float SECONDS_BEFORE_DESTROYED = 5f;

    public override void CreatePopUpWindow(params object[] parameters)
    {
		// Only the button's object is hidden; SetupPopup still sets its click delegate.
		facebookButton.gameObject.SetActive(false);

        SetupPopup();
    }

    protected override void OnDestroy()
    {
        EventManager.instance.RemoveListener(EventId.HighScorePauseCountdown, OnPauseCountdown);
        EventManager.instance.RemoveListener(EventId.HighScoreStartCountdown, OnStartCountdown);
    }

    private void SetupPopup()
    {
        EventManager.FatalSend("HIGH SCORE",EventId.HighScoreSetup);

        //Refresh cube after going home from race showing old skin
        if(SingletonManager<RacerManager>.instance.PlayerRacer != null)
        {
            // The preview scale is the player racer's scale × 1.32, so a scale of 1 gives 1.32.
            // Without a player racer the scale is a fixed 1.2.
            CreateCube.Instance.RefreshCube(Data.GetCurrentRider(),
            Data.RetrieveVault().GetEquippedCosmicuniqueById(Data.GetCurrentRider()),
            characterAnchor,SingletonManager<RacerManager>.instance.PlayerRacer.transform.localScale * 1.32f);
        }
        else
        {
            CreateCube.Instance.RefreshCube(Data.GetCurrentRider(),
            Data.RetrieveVault().GetEquippedCosmicuniqueById(Data.GetCurrentRider()),
            characterAnchor,new Vector3(1.2f,1.2f,1.2f));
        }

        // Paired with the removals in OnDestroy.
        EventManager.instance.AddListener(EventId.HighScorePauseCountdown, OnPauseCountdown);
        EventManager.instance.AddListener(EventId.HighScoreStartCountdown, OnStartCountdown);
        facebookButton.SetClickDelegate(PostToFacebook);

        // Sent every time the popup is set up while the biggest jump is 200 or more.
        if(Data.MissionProgress.BiggestJump >= 200)
        {
            EventManager.Send(EventId.MissionComplete, new MissionData(MissionConstants.BIGGEST_JUMP_SUPER));
        }

        FillScore();
    }

    private void PostToFacebook(F_Button button)
    {
        FBHalfSheetParams parms = new FBHalfSheetParams();
        parms.facebookText       = LocalizeParam(SummarySocial.FBShareString.HIGHSCORE);
        parms.defaultTextMessage = LocalizeParam(SummarySocial.FBShareString.HIGHSCORE);
        // The score goes in as a string for the message parameters.
        parms.messageParams      = new List<object>{Convert.ToString(Data.GetTotalScore())};
        parms.screenshotCaller   = socialScript.PrepareAndShareImage;

        GuiManager.InitializeAndOpenPopUp(typeof(PopUp_FacebookHalfSizeDialog), true, true, parms);
    }

    /// <summary>
    /// The localized text of the share string's key.
    /// </summary>
    private string LocalizeParam(SummarySocial.FBShareString shareString)
    {
        // The enum member's name is the localization key.
        return Localize.text(shareString.ToString());
    }

    private void OnPauseCountdown(EventParamsInfo epi)
    {
        // GameObject.Find only returns active objects, found by name.
        GameObject obj = GameObject.Find("PopUp_Waiting");

        if(obj != null)
        {
            obj.SetActive(false);
            obj = null;
        }
    }

    private void OnStartCountdown(EventParamsInfo epi)
    {
        // Starting the countdown closes every popup, this one included.
        GuiManager.CloseAllPopups();
    }

    private void PostDone()
    {
        // kill the post waiting popup
        if(postWaitingPopup != null)
        {
            // Destroys the waiting popup's whole object, not just its component.
            Destroy(postWaitingPopup.gameObject);
        }
    }

    private void FillScore()
    {
        // Only an energy bonus of exactly 200 sends this mission.
        if(Data.InGame.EnergyRaceBonus == 200)
        {
            EventManager.Send(EventId.MissionComplete, new MissionData(MissionConstants.WIN_200_HEALTH));
        }

        string finalScore = "";

        // Concatenating with "" turns the score into text.
        finalScore = Data.GetTotalScore() + "";

        Fathom.FathomAnalytics.FunnelComplete(Fathom.FunnelEventName.Funnel_feature_events, "highscoreEnd");

        scoreText.text = finalScore.ToString();

        Data.ReportPostToBackend(Data.BasePostToBackEndKeys(), LeaderboardConstants.INCLUDE_FRIENDS);
    }

    private void PopupDismissed(EventParamsInfo epi)
    {
        int popupType = EventParamsInfo.GetInt(epi);

        // Only FB1 popups are handled. okPopup is dismissed when it is set, and PopupClosed is
        // sent again with the same type.
        if(popupType == TypePopup.FB1)
        {
            if(okPopup != null)
            {
                okPopup.DoDismiss();
            }

            EventManager.Send(EventId.PopupClosed, new EventParamsInfo(TypePopup.FB1));
        }
    }
}
