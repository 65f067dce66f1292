/*
 * Dialog box shown by a tutorial screen flow. Setup finds the entry with the setup's dialogID in
 * TutorialVO's speech data and points the text at its localization key. It then either shows a
 * continue button with the tutorial sprite or hides both. A continue press sends SCREEN_COMPLETED,
 * and Teardown releases the sprites.
 */
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

public partial class TutorialDialogBox : F_SpriteRefCounter
{
    //Nested classes

    [System.Serializable]
    public class DialogBoxSetupInfo
    {
        public bool show;
        public bool useContinueButton;
        public Transform location;
        public string localizationID; // don't need
        public bool adjustSize; // don't need
        public string dialogID;
    }

    //Fields

    [SerializeField]
    private F_Animator animator;

    [SerializeField]
    private LocalizableTextMeshPlus text;

    [SerializeField]
    private F_Button button;

    [SerializeField]
    private tk2dSprite character;

    /// <summary>
    /// Shown with the continue button, hidden without it.
    /// </summary>
    [SerializeField]
    private tk2dSprite tutorialSprite;

    private string dialogID;

    //User interface functions

    public void Setup(DialogBoxSetupInfo dialogBoxSetup)
    {
        TutorialSpeech dialogSpeechFile = TutorialVO.TutorialSpeech;
        List<TutorialSpeechDialogEntryData> sdf = dialogSpeechFile.ConversationData.DialogEntries;

        // Find the id from the current mission's 'dialogID' value
        TutorialSpeechDialogEntryData dialogData = sdf.Find(x => x.ID == dialogBoxSetup.dialogID);

        // An entry flagged ClearMessages first force-closes the running voice-over; with no
        // matching entry, the text keeps its previous key.
        if (dialogData != null && dialogData.ClearMessages)
        {
            EventParamsInfo epi = new EventParamsInfo();
            epi.eventType = TutorialVO.FORCE_CLOSE_TUTORIAL_VO;
            F_EventRouter.SendEvent(epi);
        }

        if (dialogData != null)
        {
            SetLocalizableTextMesh(text, dialogData.TextID);
        }

        if (dialogBoxSetup.useContinueButton)
        {
            // The lock stays set until ScreenDeactiveHandler or Tutorial's GameStarted or
            // GameEnded clears it, and meanwhile Tutorial drops Track1Start triggers.
            TutorialScreenFlow.DIALOG_LOCK = true;

            // Assigning replaces any earlier callback, so one handler is attached however often
            // Setup runs.
            button.callback = OkButtonClickHandler;
            button.gameObject.SetActive(true);

            tutorialSprite.Show();
        }
        else
        {
            // Only this branch tolerates a missing button; the continue branch needs one.
            if (button)
            {
                //No button required so set button setup to off for states below
                button.gameObject.SetActive(false);
            }

            tutorialSprite.Hide();
        }
    }

    private void SetLocalizableTextMesh(LocalizableTextMeshPlus textMesh, string textID)
    {
        textMesh.LocalizationKey = textID;
    }

    public void Teardown()
    {
        ReleaseSprites();
    }

    public void OkButtonClickHandler(F_Button onClick)
    {
        EventParamsInfo epi = new EventParamsInfo();
        epi.eventType = TutorialScreenFlow.SCREEN_COMPLETED;
        F_EventRouter.SendEvent(epi);
    }
}
