/*
 * Describes one named animation: its duration, delay, tween choice and four properties (position,
 * rotation, scale and colour), each with a list of segment values. Setup gives each empty list
 * three defaults, 0 for position and rotation and 1 for scale and colour. Then, for each animated
 * property with at most three segments, it rebuilds the list from the first three values and sets
 * segmentsTotal to their sum. F_Animator runs Setup with its transform and reads the segments as
 * per-axis amounts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class F_Animation
{
    public enum AnimationType
    {
        Position,
        Rotation,
        Scale,
        Color
    }

    public enum TweenType
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
        FastInOut,
        Bell
    }

    [Serializable]
    public class AnimationProperty
    {
        public bool animate;

        /// <summary>
        /// Per-axis amounts, at least three after Setup; F_Animator reads the first three, and a
        /// fourth as alpha for colour.
        /// </summary>
        public List<float> segments;
        /// <summary>
        /// The sum of the first three segments, e.g. 1, 2 and 3 give 6; it is set only for animated
        /// properties with at most three segments.
        /// </summary>
        public float segmentsTotal;
        public F_SplineEvaluator.SplineType splineType;
    }

    public bool expandInEditor;
    public bool showGizmosInEditor;

    public string animationName;
    public float duration;
    public float delay;

    public bool animateChildrenColor;
    public bool animateAlphaOnly;

    public bool weightKeyframesEqually;

    public F_Animation.TweenType tweenType;
    public static AnimationCurve tweenLinear = null;
    public static AnimationCurve tweenEaseIn;
    public static AnimationCurve tweenEaseOut;
    public static AnimationCurve tweenEaseInOut;
    public static AnimationCurve tweenFastInOut;
    public static AnimationCurve tweenBell;

    /// <summary>
    /// Set only by Setup(Transform); after the vector overload alone it stays null, and
    /// RefreshSegments then logs a warning but carries on.
    /// </summary>
    private Transform baseTransform;

    public AnimationProperty animPosition;
    public AnimationProperty animRotation;
    public AnimationProperty animScale;
    public AnimationProperty animColor;

    private AnimationCurve curve;

    public F_Animation(string animationName)
    {
        this.animationName = animationName;
    }

    public void Setup(Transform transform)
    {
        this.baseTransform = transform;

        Setup(
            transform.localPosition,
            transform.localScale,
            transform.forward
        );
    }

    public void Setup(Vector3 basePosition, Vector3 baseScale, Vector3 baseForward)
    {
        // Empty lists get three defaults, so RefreshSegments can always read indices 0 to 2.
        if (this.animPosition.segments.Count == 0)
        {
            this.animPosition.segments.Add(0.0f);
            this.animPosition.segments.Add(0.0f);
            this.animPosition.segments.Add(0.0f);
        }

        if (this.animRotation.segments.Count == 0)
        {
            this.animRotation.segments.Add(0.0f);
            this.animRotation.segments.Add(0.0f);
            this.animRotation.segments.Add(0.0f);
        }

        if (this.animScale.segments.Count == 0)
        {
            this.animScale.segments.Add(1.0f);
            this.animScale.segments.Add(1.0f);
            this.animScale.segments.Add(1.0f);
        }

        if (this.animColor.segments.Count == 0)
        {
            this.animColor.segments.Add(1.0f);
            this.animColor.segments.Add(1.0f);
            this.animColor.segments.Add(1.0f);
        }

        RefreshSegments(ref animPosition);
        RefreshSegments(ref animRotation);
        RefreshSegments(ref animScale);
        RefreshSegments(ref animColor);
    }

    private void RefreshSegments(ref AnimationProperty animProperty)
    {
        // A property that does not animate keeps its segments and segmentsTotal untouched.
        if (!animProperty.animate)
            return;

        float xp, yp, zp;

        if (baseTransform == null)
        {
            Debug.LogWarning("F_Animations: baseTransform is null for animationName '" + animationName + "'.");
        }

        // A list holding one or two values throws ArgumentOutOfRangeException on these reads.
        xp = animProperty.segments[0];
        yp = animProperty.segments[1];
        zp = animProperty.segments[2];

        // Longer lists keep their values and their old total; a list of exactly three is swapped
        // for a fresh copy of the same values, so running Setup again changes nothing.
        if (animProperty.segments.Count <= 3)
        {
            animProperty.segments = new List<float>();
						
            animProperty.segments.Add(xp);
            animProperty.segments.Add(yp);
            animProperty.segments.Add(zp);

            animProperty.segmentsTotal = xp + yp + zp;
        }
    }
}
