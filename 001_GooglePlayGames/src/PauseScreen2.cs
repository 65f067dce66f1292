using System.Collections.Generic;
using UnityEngine;
public class PauseScreen2 : F_Panel, F_EventListener
{
    public const string SHOW_AD = "showAd";
    public const string HIDE_AD = "hideAd";
    /// <summary>
    /// Static, so its value is shared by all PauseScreen2 instances and outlives this panel being
    /// destroyed.
    /// </summary>
    private static bool Terminate = false;
    [SerializeField]
    private F_Button resumeButton;
    [SerializeField]
    private F_Button quitButton;
    [SerializeField]
    private F_Button replayButton;
    /// <summary>
    /// Four countdown sprites, one for each step of the resume countdown, with count deciding which
    /// one shows.
    /// </summary>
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
    /// Instance flag, unlike Terminate, so it resets with each new pause screen.
    /// </summary>
    private bool isResuming;
    /// <summary>
    /// Overrides the F_Panel lifecycle methods rather than declaring new Unity messages.
    /// </summary>
    protected override void Awake()
    {
    }

    private void DesaturateObj(GameObject obj)
    {
    }

    private void OnApplicationPause()
    {
    }

    protected override void OnDestroy()
    {
    }

    private void SetupAudioButtons()
    {
    }

    private void OnLevelUp(EventParamsInfo epi)
    {
    }

    private void ShowAdEvent(EventParamsInfo epi)
    {
    }

    private void HideAdEvent(EventParamsInfo epi)
    {
    }

    private void OnQuit(F_Button buttonInfo)
    {
    }

    private void ResetPause()
    {
    }

    private void OnResume(F_Button buttonInfo)
    {
    }

    private void EnableProperCountdownSprite(int count)
    {
    }

    private void SFXToggle(F_Button button)
    {
    }

    private void MusicToggle(F_Button button)
    {
    }

    private void ReplayButtonOnClick(F_Button button)
    {
    }

    private void DashOnClick(F_Button button)
    {
    }
    
    private void ToggleChanged(EventParamsInfo epi)
    {
    }
}
