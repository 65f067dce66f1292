/*
 * Moves a physics glider from the vertical and horizontal buttons: each frame, when locomote is
 * set, the body turns to face the input direction and is pushed along the glider's level forward
 * direction by control.speed. When alwaysForward is set, each physics step also pushes it along
 * its own facing.
 */
using System;
using UnityEngine;

public class SimpleGlidewing : NetMonoBehaviour
{
    protected Animator rider;
    protected Animator glider;
    public GlidewingControl control;
    public bool alwaysForward;
    public bool locomote;

	protected virtual void Start () 
    {
        if (control == null)
            control = GetComponent<GlidewingControl>();
        // The rider's animator comes first among the racer's, the glider's after it.
        Animator[] animators = GetComponentsInChildren<Animator>();
        if (rider == null && animators.Length > 0)
            rider = animators[0];
        // With only one animator found, the glider shares the rider's animator.
        if (glider == null)
            glider = animators.Length > 1 ? animators[1] : rider;
	}
	
	protected virtual void Update () 
    {
        if (locomote)
            updateControl();
	}
    protected virtual void updateControl()
    {
        if (locomote)
        {
            // Freezing rotation keeps physics from tipping the body, so only the yaw set below
            // changes its heading.
            rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
        }



        Vector2 axis = control.UpdateAxis(Input.GetButton("Vertical"), Input.GetButton("Horizontal"));
        Vector3 input = new Vector3(axis.x, 0f, axis.y);

        Vector3 motion = control.DirectionToMotion(input, Vector3.up);
        if (motion.sqrMagnitude > 0f)
        {
            // Only the yaw is taken from the motion direction; pitch and roll are kept as they
            // were.
            rigidbody.rotation = Quaternion.Euler(
                rigidbody.rotation.eulerAngles.x,
                Quaternion.LookRotation(motion).eulerAngles.y,
                rigidbody.rotation.eulerAngles.z);
        }


        // The forward vector is flattened and normalized, so the push stays horizontal and does
        // not grow or shrink when the glider pitches.
        Vector3 forward = glider.transform.forward;
        forward.y = 0f;
        forward.Normalize();
        Vector3 velocity = control.DirectionToMotion(forward, Vector3.up)*Time.deltaTime;
        // Scaling by deltaTime makes the velocity added each frame proportional to the frame's
        // length.
        rigidbody.AddForce(velocity*control.speed, ForceMode.VelocityChange);
        


    }
    /// <summary>
    /// A glider that always goes forward is pushed along its facing each physics step.
    /// </summary>
    protected virtual  void physicsUpdate()
    {
        if (alwaysForward)
            rigidbody.AddForce(transform.forward * (control.speed * Time.deltaTime), ForceMode.VelocityChange);
    }

    protected virtual void FixedUpdate()
    {
        physicsUpdate();
    }
}
