/*
 * Loads dialog definitions from the DialogDefinitions JSON resource at Start and keeps at most one
 * running dialog in each DialogSlot value. StartDialog fills an empty slot and fires DIALOG_START,
 * and StopDialog clears the slot, marks the dialog complete and fires DIALOG_END. Update ends
 * dialogs whose expireSeconds have passed on real time. Level events reset completion and stop the
 * dialogs set to expire at level end. Start must run before any public method, because the slot
 * arrays are created there.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class DialogManager : SingletonManager<DialogManager>, F_EventListener
{
    /// <summary>
    /// Set true by the START_NIS listener and false by the END_NIS listener.
    /// </summary>
    public bool IsNISPlaying { get; protected set; }

    public const string DIALOG_START = "EVENT_DIALOG_START";
    public const string DIALOG_END = "EVENT_DIALOG_END";

    protected Dictionary<string, DialogDefinition> dialogDefinitions;
    protected List<string> dialogsTriggeredThisRun;
    /// <summary>
    /// Indexed by the DialogSlot value, where a null entry is a free slot; Start sizes it to the
    /// number of DialogSlot values.
    /// </summary>
    protected DialogDefinition[] slots;
    /// <summary>
    /// Seconds the dialog in each slot has run on real time; StopDialog resets the entry to 0, so
    /// the next dialog in that slot starts timing from zero.
    /// </summary>
    protected float[] dialogElapsedTime;
    protected float[] dialogStatValue;
    protected bool isNISPlaying;

    #region Public Methods

    public void StartDialog(DialogDefinition dialog)
    {
        // A busy slot ignores the new dialog instead of replacing it, and no event fires.
        if (slots[(int)(dialog.slot)] != null)
            return;

        slots[(int)(dialog.slot)] = dialog;

        // Listeners read the started definition under PARAM_DEFINITION.
        EventParamsInfo epi = new EventParamsInfo();
        epi.objectParams.Add(EventParamsInfo.PARAM_DEFINITION, dialog);
        EventManager.FireEvent(DIALOG_START, epi);
    }

    /// <summary>
    /// The definition loaded under the id.
    /// </summary>
    public DialogDefinition GetDialog(string id)
    {
        // The dictionary indexer throws KeyNotFoundException for an id that was not loaded.
        return dialogDefinitions[id];
    }

    public void StopDialog(DialogDefinition dialog, bool fireEvent = true)
    {
        int slot = (int)(dialog.slot);
        // Only the dialog that occupies its slot is stopped; a definition that was never started,
        // or was already replaced, returns with no change and no event.
        if (slots[slot] != dialog)
            return;

        slots[slot] = null;
        dialogElapsedTime[slot] = 0;
        dialog.isComplete = true;

        EventParamsInfo epi = new EventParamsInfo();
        epi.objectParams.Add(EventParamsInfo.PARAM_DEFINITION, dialog);

        // With fireEvent false the dialog still leaves its slot and is marked complete, but
        // silently.
        if (fireEvent)
            EventManager.FireEvent(DIALOG_END, epi);
    }

    public void StopDialogs(string expireEvent, bool fireEvent = true)
    {
        for (int i = 0; i < slots.Length; i++)
        {
            DialogDefinition dd = slots[i];
            // String equality, so a slot whose expireEvent is null matches a null argument.
            if (dd == null || dd.expireEvent != expireEvent)
                continue;

            StopDialog(dd, fireEvent);
        }
    }

    public void StopAllDialogs()
    {
        // StopDialog writes null into the array this foreach walks; array enumeration allows
        // element writes.
        foreach (DialogDefinition dd in slots)
        {
            if (dd == null)
                continue;

            StopDialog(dd);
        }
    }

    #endregion

    #region MonoBehavior

    void Start()
    {
        // Resources.Load yields null for a missing asset, and then the manager starts with no
        // definitions, so GetDialog throws for any id.
        TextAsset text = Resources.Load("DialogDefinitions") as TextAsset;
        Log("Loading DialogDefinitions text asset. Loaded: " + (text != null));

        if (text == null)
        {
            dialogDefinitions = new Dictionary<string, DialogDefinition>();
        }
        else
        {
            Log(text.text);
            JSONNode data = JSON.Parse(text.text);

            int count = 0;
            // A missing or non-array dialogs entry leaves count at 0 and the dictionary empty.
            if (data["dialogs"].AsArray != null)
                count = data["dialogs"].AsArray.Count;
            dialogDefinitions = new Dictionary<string, DialogDefinition>(count);
            for (int i = 0; i < count; i++)
            {
                JSONNode d = data["dialogs"].AsArray[i];
                DialogDefinition dialog = new DialogDefinition();

                dialog.id = d["id"].Value;
                // Enum.Parse throws for a slot name that is not a DialogSlot member, which ends
                // Start before the slots are created.
                dialog.slot = (DialogSlot)Enum.Parse(typeof(DialogSlot), d["slot"].Value);
                dialog.primaryCharacter = d["primaryCharacter"].Value;
                dialog.secondaryCharacter = d["secondaryCharacter"].Value;
                dialog.cooldown = d["cooldown"].AsDouble;
                dialog.loc = d["loc"].Value;
                dialog.dialogToFire = d["dialogToFire"].Value;
                dialog.pauseGame = d["pauseGame"].AsBool;
                dialog.repeatable = d["repeatable"].AsBool;

                // Optional fields are set only when their keys are present; expireSeconds
                // otherwise stays null, which Update reads as no timeout.
                if (d["expireSeconds"] != null)
                    dialog.expireSeconds = d["expireSeconds"].AsFloat;
                if (d["expireEvent"] != null)
                    dialog.expireEvent = d["expireEvent"].Value;
                // expireStatPara and expireStatValue are read only together with expireStat.
                if (d["expireStat"] != null)
                {
                    dialog.expireStat = d["expireStat"].Value;
                    dialog.expireStatPara = d["expireStatPara"].Value;
                    dialog.expireStatValue = d["expireStatValue"].AsFloat;
                }

                // Dictionary.Add throws on a repeated id.
                dialogDefinitions.Add(dialog.id, dialog);
            }
        }

        // One slot per DialogSlot value, and the elapsed-time and stat arrays use the same
        // indexing.
        slots = new DialogDefinition[Enum.GetValues(typeof(DialogSlot)).Length];
        dialogElapsedTime = new float[slots.Length];
        dialogStatValue = new float[slots.Length];
        dialogsTriggeredThisRun = new List<string>();

        EventManager.AddEventListener(NisPlayer.START_NIS, NISStart);
        EventManager.AddEventListener(NisPlayer.END_NIS, NISEnd);
        EventManager.AddEventListener(F_Event.LEVEL_START, LevelStart);
        EventManager.AddEventListener(F_Event.LEVEL_END, LevelEnd);
    }

    void OnDestroy()
    {
        EventManager.RemoveEventListener(NisPlayer.START_NIS, NISStart);
        EventManager.RemoveEventListener(NisPlayer.END_NIS, NISEnd);
        EventManager.RemoveEventListener(F_Event.LEVEL_START, LevelStart);
        EventManager.RemoveEventListener(F_Event.LEVEL_END, LevelEnd);
        // Removes the listener that LevelStart adds, and casts GameController.Self to TriggerZone
        // in the same way LevelStart does.
        EventManager.RemoveEventListener(DialogTrigger.FIRE_EVENT, ((TriggerZone)GameController.Self).DialogEventFired);
    }

    void Update()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            DialogDefinition dd = slots[i];
            if (dd == null)
                continue;

            if (dd.expireSeconds != null)
            {
                // Counts on RealTime.deltaTime; e.g. with expireSeconds 3 the dialog stops on the
                // first frame where the total goes past 3, because the test is strictly greater.
                dialogElapsedTime[i] += RealTime.deltaTime;
                if (dialogElapsedTime[i] > (float)dd.expireSeconds)
                {
                    // Stopping inside the loop only clears slot i, so the scan of the other slots
                    // goes on.
                    StopDialog(dd);
                }
            }
        }
    }

    #endregion

    #region Event Helper Methods

    protected void NISStart(EventParamsInfo epi)
    {
        IsNISPlaying = true;
    }

    protected void NISEnd(EventParamsInfo epi)
    {
        IsNISPlaying = false;
    }

    protected void StatChanged(EventParamsInfo epi)
    {
        object value;
        epi.objectParams.TryGetValue(EventParamsInfo.PARAM_STAT, out value);
    
    }

    protected void LevelStart(EventParamsInfo epi)
    {
        // Reset the triggered events when a new level starts
        foreach (DialogDefinition d in dialogDefinitions.Values)
            d.isComplete = false;

        // DialogTrigger fire events reach GameController.Self as a TriggerZone, and the cast
        // throws InvalidCastException if it is not one.
        EventManager.AddEventListener(DialogTrigger.FIRE_EVENT, ((TriggerZone)GameController.Self).DialogEventFired);
    }

    protected void LevelEnd(EventParamsInfo epi)
    {
        for (int i = 0; i < slots.Length; i++)
        {
            DialogDefinition dd = slots[i];
            // Works like StopDialogs(F_Event.LEVEL_END) and fires DIALOG_END for each dialog it
            // stops.
            if (dd == null || dd.expireEvent != F_Event.LEVEL_END)
                continue;

            StopDialog(dd);
        }
    }

    #endregion

    #region Other Helper Methods

    protected void Log(string message)
    {
        // Prefixes every line so the manager's entries can be found in the shared file log.
        FileLog.Log("DialogManager: " + message);
    }

    #endregion
}
