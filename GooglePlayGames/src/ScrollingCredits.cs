/*
 * Fills the credits text with localized sections and, with autoScroll set, moves the scroll pad up
 * every frame. Start builds a dictionary with a title and a content entry per section and hands it
 * to the text. The old-school sections are added only when AppUtils.IsOldSchoolMusic holds.
 * ResetCreditsScroll runs on Start and on each enable. When non-looping scrolling halts, the time
 * scale is raised, and OnDisable restores it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ScrollingCredits : BaseMonoBehaviour
{
    [SerializeField]
    LocalizableTextMeshPlus text;

    // Scrolling data
    [SerializeField]
    bool autoScroll;
    [SerializeField]
    GameObject scrollablePad;
    [SerializeField]
    Collider scrollableTextCollider;
    [SerializeField]
    float scrollSpeed;
    [SerializeField]
    float creditsMinimumY;
    [SerializeField]
    float creditsLength;
    [SerializeField]
    bool creditsLoopAround;

    // Scroller data
    [SerializeField]
    tk2dUIScrollableArea manualScroller;
    [SerializeField]
    tk2dUIItem manualScrollerItem;

    // Version number data
    [SerializeField]
    LocalizableTextMeshPlus version;

    /// <summary>
    /// Section ids: each is the localization key of the section's title and the prefix of its two
    /// dictionary keys, e.g. art gives art_title and art_content.
    /// </summary>
    const string LEADS = "leads";
    const string ARTDESIGN = "artdesign";
    const string ART = "art";
    const string DESIGN = "design";
    const string TREE = "tree";
    const string PROGRAMMING = "programming";
    const string TESTING = "testing";
    const string SPECIALTHANKS = "specialthanks";
    const string OLDSCHOOLART = "oldschoolart";
    const string VIDEO = "video";
    const string SOUNDSFASTTRACK = "sounds_fasttrack";
    const string MUSICBTTTM = "music_bttm";

    bool isManuallyScrolling;

    /// <summary>
    /// Set once the time scale has been changed, so OnDisable restores previousTimeScale only then
    /// and only once.
    /// </summary>
    bool timeScaleChanged;
    float previousTimeScale;

    void Start()
    {
        // Setup text
        Dictionary<string, string> dict = new Dictionary<string, string>();
        
        // Leads
        AddToTranslationDictionary(dict, LEADS);

        // Artdesign
        AddToTranslationDictionary(dict, ARTDESIGN);

        // Art
        AddToTranslationDictionary(dict, ART);

        // Design
        AddToTranslationDictionary(dict, DESIGN);

        // Tree
        AddToTranslationDictionary(dict, TREE);

        // Programming
        AddToTranslationDictionary(dict, PROGRAMMING);

        // Testing
        AddToTranslationDictionary(dict, TESTING);

        // Specialthanks
        AddToTranslationDictionary(dict, SPECIALTHANKS);

        // Conditional Old School Art
        if (AppUtils.IsOldSchoolMusic())
        {
            AddToTranslationDictionary(dict, OLDSCHOOLART);
        }

        // Music
        if (AppUtils.IsOldSchoolMusic())
        {
            AddToTranslationDictionary(dict, VIDEO);
            AddToTranslationDictionary(dict, SOUNDSFASTTRACK);
            AddToTranslationDictionary(dict, MUSICBTTTM);
        }

        text.texts = dict;

        // Conditional Autoscrolling (initial state)
        ResetCreditsScroll();
    }

    void AddToTranslationDictionary(Dictionary<string, string> dictionary, string titleId)
    {
        // Both entries start from the localized title. The three-argument Add takes a decode
        // method, which differs between the two branches.
        string title = Localize.Get(titleId);
        if (AppUtils.IsOldSchoolMusic())
        {
            dictionary.Add(titleId + "_title", title);
            dictionary.Add(titleId + "_content", title, DecodeUtils.DecodeMethod.QUALIRASU);
        }
        else
        {
            dictionary.Add(titleId + "_title", title, DecodeUtils.DecodeMethod.JAPANESE);
            dictionary.Add(titleId + "_content", title, DecodeUtils.DecodeMethod.JAPANESE);
        }
    }

    void OnEnable()
    {
        ResetCreditsScroll();
    }

    void OnDisable()
    {
        if (timeScaleChanged)
        {
            Time.timeScale = previousTimeScale;
            timeScaleChanged = false;
        }
    }

    void ResetCreditsScroll()
    {
        if (autoScroll)
        {
            Vector3 pos = scrollablePad.transform.localPosition;
            pos.y = 0f;
            scrollablePad.transform.localPosition = pos;

            pos = scrollableTextCollider.transform.localPosition;
            pos.y = -creditsLength;
            scrollableTextCollider.transform.localPosition = pos;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Waits for the creditsMinimumY value, after that it auto scrolls
        if (autoScroll)
        {
            CreditsAutoScroll();
        }
    }

    void CreditsAutoScroll()
    {
        // With looping, once the text collider's y reaches creditsMinimumY + creditsLength + the
        // pad's y, the pad jumps back to 0 and still moves this frame. Example: minimum 10, length
        // 500 and the pad at 0 give a limit of 510.
        if (creditsLoopAround && scrollableTextCollider.transform.localPosition.y >= (creditsMinimumY + creditsLength + scrollablePad.transform.localPosition.y))
        {
            Vector3 pos = scrollablePad.transform.localPosition;
            pos.y = 0f;
            scrollablePad.transform.localPosition = pos;
        }
        else if (!creditsLoopAround && scrollableTextCollider.transform.localPosition.y < (creditsMinimumY + creditsLength + scrollablePad.transform.localPosition.y))
        {
            // Without looping, the pad does not move while the collider is below that limit. The
            // time scale is set to 2, and the earlier value is saved the first time only.
            if (!timeScaleChanged)
            {
                previousTimeScale = Time.timeScale;
                timeScaleChanged = true;
            }
            Time.timeScale = 2;
            return;
        }
        
        // Otherwise the pad rises scrollSpeed units per second of scaled time, e.g. speed 60 over
        // a 0.02 s frame moves it 1.2.
        scrollablePad.transform.localPosition += new Vector3(0f, scrollSpeed * Time.deltaTime, 0f);
    }

    void OnManualScrollDown()
    {
        isManuallyScrolling = true;
    }

    void OnManualScrollRelease()
    {
        isManuallyScrolling = false;
    }
}
