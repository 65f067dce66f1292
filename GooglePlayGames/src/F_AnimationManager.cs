/*
 * Holds tween curves set in the inspector on a MonoBehaviour that registers itself in the static
 * _self field when it awakes.
 */
using UnityEngine;

public class F_AnimationManager : MonoBehaviour
{
    public enum AnimationType
    {
        Position,
        Rotation,
        Scale,
        Color
    }

    /// <summary>
    /// Bell and FastInOut are in the opposite order from F_Animation.TweenType, so the two enums do
    /// not match by integer value.
    /// </summary>
    public enum TweenType
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
        Bell,
        FastInOut,
        bankInCurve,
        bankOutCurve,
        brakeCurve
    }

    public bool isDebugTool = false;

    public AnimationCurve tweenLinear;
    public AnimationCurve tweenEaseIn;
    public AnimationCurve tweenEaseOut;
    public AnimationCurve tweenEaseInOut;
    public AnimationCurve tweenBell;
    public AnimationCurve tweenFastInOut;
    public AnimationCurve bankInCurve = null;
    public AnimationCurve bankOutCurve = null;
    public AnimationCurve brakeCurve = null;

    private static F_AnimationManager _self;
    public static F_AnimationManager Self
    {
        set
        {
            _self = value;
        }
    }

    private void Awake()
    {
        // A debug-tool instance registers only if none exists, and otherwise destroys
        // itself; any other instance replaces the registered one.
        if (isDebugTool)
        {
            if (_self == null)
                    _self = this;
            else
                Destroy(this);
        }
        else
        {
            // The instance being replaced loses only its component, not its GameObject.
            Destroy(_self);
            _self = this;
        }
    }

}
