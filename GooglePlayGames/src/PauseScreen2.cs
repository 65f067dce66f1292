/*
 * Runs the in-race pause menu. Awake pauses the game through PauseManager, wires the buttons and
 * subscribes to F_EventManager events. Resume hides the menu roots and runs a countdown in real
 * time, which then unpauses and switches back to the race state; quit and replay unpause and leave
 * at once. The static Terminate flag is shared with that coroutine: every path that resets or
 * leaves sets it, so a running countdown stops on its next frame. Ad and level-up events hide the
 * menu, and the sound buttons flip PlayerPrefManager settings and redraw.
 */
using System.Collections.Generic;
using UnityEngine;
public class PauseScreen2 : F_Panel, F_EventListener
{
    public const string SHOW_AD = "showAd";
    public const string HIDE_AD = "hideAd";
    /// <summary>
    /// Static, so it outlives this panel and any instance sees it. Only OnResume clears it.
    /// </summary>
    private static bool Terminate = false;
    [SerializeField]
    private F_Button resumeButton;
    [SerializeField]
    private F_Button quitButton;
    [SerializeField]
    private F_Button replayButton;
    [SerializeField]
    private tk2dSprite countdown1;
    [SerializeField]
    private tk2dSprite countdown2;
    [SerializeField]
    private tk2dSprite countdown3;
    [SerializeField]
    private tk2dSprite countdownGO;
    [SerializeField]
    private List<GameObject> menuRoots;
    [SerializeField]
    private F_Button sfxButton;
    [SerializeField]
    private F_Button musicButton;
    [SerializeField]
    private tk2dSprite iconSFX;
    [SerializeField]
    private tk2dSprite iconMusic;
    [SerializeField]
    private GameObject musicCheck;
    [SerializeField]
    private GameObject sfxCheck;
    /// <summary>
    /// True from OnResume until the countdown ends or ResetPause runs; HideAdEvent and
    /// OnApplicationPause check it.
    /// </summary>
    private bool isResuming;
    protected override void Awake()
    {
        base.Awake();
        F_EventManager.AddListener(SHOW_AD, ShowAdEvent);
        F_EventManager.AddListener(HIDE_AD, HideAdEvent);
        F_EventManager.AddListener(EarnEvent.LEVELUP, OnLevelUp);
        F_EventManager.AddListener(SPD_AudioLogic.TOGGLE_CHANGED, ToggleChanged);
        resumeButton.SetClickDelegate(OnResume);
        quitButton.SetClickDelegate(OnQuit);
        replayButton.SetClickDelegate(ReplayButtonOnClick);
        sfxButton.SetClickDelegate(SFXToggle);
        musicButton.SetClickDelegate(MusicToggle);
        SetupAudioButtons();
        ResetPause();
        // The menu is already shown by ResetPause when the game is paused here.
        PauseManager.Instance.PauseGame = true;
    }

    /// <summary>
    /// Greys the object's sprites out.
    /// </summary>
    private void DesaturateObj(GameObject obj)
    {
        // Keeps each sprite's alpha and halves its colour to grey.
        foreach (tk2dBaseSprite sprite in obj.GetComponentsInChildren<tk2dBaseSprite>())
            sprite.color = new Color(0.5f, 0.5f, 0.5f, sprite.color.a);
    }

    /// <summary>
    /// Leaving the app during the resume countdown brings the pause menu back.
    /// </summary>
    private void OnApplicationPause()
    {
        if (isResuming)
            ResetPause();
    }

    protected override void OnDestroy()
    {
        Terminate = true;
        // Drops every listener this object added in Awake.
        F_EventManager.RemoveListener(this);
        base.OnDestroy();
    }

    /// <summary>
    /// Each sound button shows its setting: ticked in colour when on, greyed out when off.
    /// </summary>
    private void SetupAudioButtons()
    {
        bool sfxOn = PlayerPrefManager.Instance.SFXState == DashEnums.Toggle.On;
        bool musicOn = PlayerPrefManager.Instance.MusicState == DashEnums.Toggle.On;
        sfxCheck.SetActive(sfxOn);
        musicCheck.SetActive(musicOn);
        // The icons go back to white first, because a greyed colour would otherwise stay after the
        // setting is turned back on.
        iconSFX.color = Color.white;
        iconMusic.color = Color.white;
        if (!sfxOn)
            DesaturateObj(iconSFX.gameObject);
        if (!musicOn)
            DesaturateObj(iconMusic.gameObject);
    }

    /// <summary>
    /// A level-up shows over the pause menu, which steps aside as for an ad.
    /// </summary>
    private void OnLevelUp(EventParamsInfo epi)
    {
        ShowAdEvent(epi);
    }

    private void ShowAdEvent(EventParamsInfo epi)
    {
        foreach (GameObject root in menuRoots)
            root.SetActive(false);
    }

    private void HideAdEvent(EventParamsInfo epi)
    {
        // During a countdown the menu stays hidden, so a closing ad does not cover the count.
        foreach (GameObject root in menuRoots)
            root.SetActive(!isResuming);
    }

    /// <summary>
    /// Quitting ends the run and goes back to the main menu.
    /// </summary>
    private void OnQuit(F_Button buttonInfo)
    {
        Terminate = true;
        PauseManager.Instance.PauseGame = false;
        GameEvents.Instance.OnEndRun();
        F_PanelManager.Instance.GoToPanel(DashEnums.PanelName.MainMenu);
    }

    /// <summary>
    /// The pause menu is up with no countdown.
    /// </summary>
    private void ResetPause()
    {
        isResuming = false;
        Terminate = true;
        // Ends a countdown run by this panel; a count of 0 hides every countdown sprite.
        StopAllCoroutines();
        EnableProperCountdownSprite(0);
        foreach (GameObject root in menuRoots)
            root.SetActive(true);
    }

    private void OnResume(F_Button buttonInfo)
    {
        // A second tap while counting is ignored, so only one countdown runs.
        if (isResuming)
            return;
        isResuming = true;
        Terminate = false;
        foreach (GameObject root in menuRoots)
            root.SetActive(false);
        StartCoroutine(CoResumeCountdown());
    }

    /// <summary>
    /// 3, 2, 1 and GO a second each of real time (the game's time stands still), then the race
    /// goes on.
    /// </summary>
    private System.Collections.IEnumerator CoResumeCountdown()
    {
        // Count 4 shows 3, and so on down to count 1, which shows GO, each for one second of
        // Time.realtimeSinceStartup. Terminate is checked every frame and ends the coroutine
        // without unpausing.
        for (int count = 4; count > 0; count--)
        {
            EnableProperCountdownSprite(count);
            float end = Time.realtimeSinceStartup + 1f;
            while (Time.realtimeSinceStartup < end)
            {
                if (Terminate)
                    yield break;
                yield return null;
            }
        }
        EnableProperCountdownSprite(0);
        isResuming = false;
        PauseManager.Instance.PauseGame = false;
        F_StateManager.self.SwitchScreen(StateController.instance.RaceState);
    }

    /// <summary>
    /// Counts of 4 to 1 show 3, 2, 1 and GO; 0 shows none.
    /// </summary>
    private void EnableProperCountdownSprite(int count)
    {
        countdown3.gameObject.SetActive(count == 4);
        countdown2.gameObject.SetActive(count == 3);
        countdown1.gameObject.SetActive(count == 2);
        countdownGO.gameObject.SetActive(count == 1);
    }

    private void SFXToggle(F_Button button)
    {
        // Flips the saved setting (for example On becomes Off), tells audio listeners the new
        // state and redraws the buttons.
        DashEnums.Toggle state = PlayerPrefManager.Instance.SFXState == DashEnums.Toggle.On ? DashEnums.Toggle.Off : DashEnums.Toggle.On;
        PlayerPrefManager.Instance.SFXState = state;
        F_EventManager.SendEvent(SPD_AudioLogic.SFX_SETTING, new EventParamsInfo().Add("state", state));
        SetupAudioButtons();
    }

    private void MusicToggle(F_Button button)
    {
        DashEnums.Toggle state = PlayerPrefManager.Instance.MusicState == DashEnums.Toggle.On ? DashEnums.Toggle.Off : DashEnums.Toggle.On;
        PlayerPrefManager.Instance.MusicState = state;
        F_EventManager.SendEvent(SPD_AudioLogic.MUS_SETTING, new EventParamsInfo().Add("state", state));
        SetupAudioButtons();
    }

    /// <summary>
    /// The race starts over from the pause menu.
    /// </summary>
    private void ReplayButtonOnClick(F_Button button)
    {
        Terminate = true;
        PauseManager.Instance.PauseGame = false;
        // The retry flag is set before switching to the race state.
        RunInfo.isRetry = true;
        F_StateManager.self.SwitchScreen(StateController.instance.RaceState);
    }

    private void DashOnClick(F_Button button)
    {
        if (AudioController.instance != null)
            AudioController.instance.StopMusic();
    }
    
    /// <summary>
    /// Redraws when the audio toggle changes elsewhere, keeping the buttons in step.
    /// </summary>
    private void ToggleChanged(EventParamsInfo epi)
    {
        SetupAudioButtons();
    }
}
