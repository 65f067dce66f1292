/*
 * On Awake, shows the current run's track on the pause screen: the sprite and both name labels use
 * RunInfo.track as sprite name and text. With no track set, they keep what the prefab shows.
 */
using UnityEngine;
public class PausePlayerInfoPopulator : MonoBehaviour
{
    private const string CHARACTER_PORTRAIT_DIRECTORY_PATH = "Art/CharacterPortraits/Fullbody_Large/";
    private const string CHARACTER_PORTRAIT_PREFIX = "graphic_";
    private const string CHARACTER_PORTRAIT_SUFFIX = "_Large";
    [SerializeField]
    private tk2dSprite trackSprite;
    [SerializeField]
    private LocalizableTextMeshPlus trackName;
    [SerializeField]
    private LocalizableTextMeshPlus trackNameDropShadow;
    private void Awake()
    {
        Init();
    }

    private void Init()
    {
        SetTrackInfo();
    }

    /// <summary>
    /// The pause screen names the track being raced.
    /// </summary>
    private void SetTrackInfo()
    {
        if (string.IsNullOrEmpty(RunInfo.track))
            return;
        trackSprite.SetSprite(RunInfo.track);
        trackName.SetText(RunInfo.track);
        trackNameDropShadow.SetText(RunInfo.track);
    }
}
