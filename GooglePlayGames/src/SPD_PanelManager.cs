using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class SPD_PanelManager : F_PanelManager
{
	[SerializeField]
    private bool useHDTextures;

	[HeaderAttribute("Audio Filter")]
	public AudioHighPassFilter highPassFilter;
	
	
	protected override void Awake()
	{
		base.Awake();
		
		// force a frame delayed Resize, since iOS likes to report
		// an incorrect/not final aspect ratio on the 1st frame on launch
		StartCoroutine("Resize");
		
		// Two observers watch MUSIC: one mutes the music and one toggles the audio filter.
		MPartyInterface.MPartyInstance.ObserveSettingChanged(MParty.Settings.MUSIC, music => AudioManager.instance.MuteGlobalMusic((bool)music)  );
        MPartyInterface.MPartyInstance.ObserveSettingChanged(MParty.Settings.MUSIC, music => ToggleAudioFilter((bool)music));
		MPartyInterface.MPartyInstance.ObserveSettingChanged(MParty.Settings.SFX, sfx => AudioManager.instance.MuteGlobalSFX((bool)sfx));
	    // Vibrates once, as feedback, only when vibration is switched on and the device is mobile.
	    MPartyInterface.MPartyInstance.ObserveSettingChanged(MParty.Settings.VIBRATION, vibrate => { if((bool)vibrate == true && PlatformUtils.IsMobile) { PlatformUtils.Vibrate(PlatformUtils.VibratePattern.Continuous); }});
		
		StateController stateController = StateController.instance;
		stateController.PauseMenuState = SPD_StateManager.PausedState;
		stateController.HighScoreState = SPD_StateManager.HighScoreState;
		stateController.GameplaySummaryState = SPD_StateManager.GameplaySummaryState;
		stateController.RaceState = SPD_StateManager.RaceState;
		stateController.ShopState = SPD_StateManager.ShopState;
		
        stateController.AbilityMenuState = SPD_StateManager.EquipAbilitiesState;
	}

	/// <summary>
	/// The high-pass filter follows the music setting.
	/// </summary>
	private void ToggleAudioFilter(bool isOn)
	{
		highPassFilter.enabled = isOn;
	}
	
    #region iOSFixAttempts
    // Kind of works, but isn't guaranteed to fix the issue.
    private IEnumerator Resize()
    {
        // The retina adjustment runs at once. The panel resize waits one frame so it sees the
        // final aspect ratio.
        AdjustForRetina(this.panelCam, useHDTextures);
        yield return new WaitForSeconds(0);
        this.Resizer.ResizePanels(this.transform);
    }
    
    // Attempt to iron out scaling issues on iPhone 4, iPhone 4S, and iPhone 5. Before using this, the Panels were using Vector3.zero to position them on 'Middle Center'. This works better, but again isn't guaranteed. HD at least.
    
    private static bool Approximately(float a, float b, float diff = 0.001f)
    {
        // The tolerance is strict: 1.777 matches 16:9 (1.7778) but 1.77 does not.
        return Mathf.Abs(a - b) < diff;
    }

    public static void AdjustForRetina(tk2dCamera cam, bool hdTextures)
    {
        float refAspect = 16 / 9f;
        float scale = 1.0f;
        // Scale is the 16:9 aspect divided by the screen aspect. For example, 4:3 gives
        // 1.7778/1.3333 = 1.333, so 1024x768 becomes 1365x1024.
        float aspect = (float)Screen.width / Screen.height;
        if (Approximately(aspect, 4f / 3f))
        {
            scale = (refAspect) / (4f / 3f);
            cam.nativeResolutionWidth = 1024;
            cam.nativeResolutionHeight = 768;
        }
        else if (Approximately(aspect, 16f / 10f))
        {
            scale = refAspect / (16f / 10f);
            cam.nativeResolutionWidth = 1280;
            cam.nativeResolutionHeight = 800;
        }
        else if (Approximately(aspect, 3f / 2f))
        {
            scale = refAspect / (3f / 2f);
            cam.nativeResolutionWidth = 1152;
            cam.nativeResolutionHeight = 768;
        }
        else if (Approximately(aspect, 16f / 9f))
        {
            scale = 1.0f;
            cam.nativeResolutionWidth = 1334;
            cam.nativeResolutionHeight = 750;
        }
        else if (Approximately(aspect, 1136f / 640f))
        {
            cam.nativeResolutionWidth = 1136;
            cam.nativeResolutionHeight = 640;
        }
        else
        {
            // Not one of the cases we care about
        }
        // Check this is roughly consistent
        if (cam.screenResolution.aspect == (16f / 9f))
        {
            cam.nativeResolutionWidth = 1136;
            cam.nativeResolutionHeight = 640;
            scale = 1136 / 1024f;
        }
        
        // The minimum ortho size shrinks as scale grows, e.g. HD at 4:3 gives 4.26/1.333 = 3.195.
        cam.minOrthoSizeForFullResolution = (hdTextures ? 4.26f : 1.94f) / scale;
        // Alternative settings for 3:2 (iPad, etc).
        // 4:3 would be nice, but there is a bug in 2DToolkit where it appears the 4:3 setting is actually 16:9.
        cam.nativeResolutionWidth = (int)(cam.nativeResolutionWidth * scale);
        cam.nativeResolutionHeight = (int)(cam.nativeResolutionHeight * scale);
    }
    #endregion
    

	public void PauseGame(string[] parameters)
	{
		ParametrizedFunction (parameters, CallEvent);
	}
	
	private void CallEvent(string[] parameters)
	{
		UIManager.instance.PauseButtonPressed();
	}
}
