/*
 * Fires FIRE_EVENT with this trigger's action, as an int, and its string parameter, but only while
 * the game is playing. It fires either when a collider tagged as the player enters or at Start.
 * Without allowFireNextDialog, firing turns BaseCollider.CollidersEnabled off for everyone. With
 * it set, this one firing leaves colliders on and then clears the flag, so a second firing turns
 * them off.
 */
using UnityEngine;
using Game = GameController;

public class DialogTrigger : BaseMonoBehaviour
{
    public const string FIRE_EVENT = "dialog_trigger_fired";

    public enum Trigger
    {
        PlayerCollision,
        Start
    }

    public enum DialogAction
    {
        StartDialog,
        StopDialogByID,
        StopDialogByEvent
    }

    public Trigger triggerType;
    public DialogAction action;
    public string param;
    public bool allowFireNextDialog;

    void OnTriggerEnter(Collider other)
    {
        if (!Game.IsPlaying || triggerType != Trigger.PlayerCollision || other.tag != GameController.COLLISION_PLAYER_TAG)
            return;

        FireEvent();
    }

    void Start()
    {
        if (!Game.IsPlaying || triggerType != Trigger.Start)
            return;

        FireEvent();
    }

    private void FireEvent()
    {
        EventParamsInfo epi = new EventParamsInfo();

        epi.intParams.Add(EventParamsInfo.PARAM_DIALOG_ACTION, (int)action);
        epi.stringParams.Add(EventParamsInfo.PARAM_ID, param);

        EventManager.FireEvent(FIRE_EVENT, epi);

        if (!allowFireNextDialog)
            BaseCollider.CollidersEnabled = false;
        else
            allowFireNextDialog = false;
    }
}
