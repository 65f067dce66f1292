/*
 * Extends TrackGlidewing with NetCall-marked methods that start or stop a named animation, copy
 * six animation flags and trigger the glidewing's death, and adds a RemoteInput component to the
 * racer container once the base Start has run.
 */
using UnityEngine;

public class RemoteGlidewing : TrackGlidewing
{
    [NetCall]
    public void RemotePlayAnimation(string animName, bool playing)
    {
        // A true flag plays the named animation; false stops only that animation.
        if(playing)
        {
            PlayAnimation(animName);
            
        }
        else
        {
            StopPlayingAnimation(animName);
        }
    }

    [NetCall]
    public void SetRemoteAnimBools(bool _jumping, bool _ducking, bool _diving, bool _boosting, bool _isClimbing, bool _isJumpingOffRamp)
    {
        jumping = _jumping;
        diving = _diving;
        ducking = _ducking;
        boosting = _boosting;
        isClimbing = _isClimbing;
        isJumpingOffRamp = _isJumpingOffRamp;
    }

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start()
    {
        base.Start();

        racerContainer.gameObject.AddComponent<RemoteInput>();
    }

    protected void Update()
    {
        base.Update();
    }

    [NetCall]
    public void RemoteDeath()
    {
        GlidewingDeath();
    }
}
