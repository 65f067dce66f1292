/*
 * Plays the named F_Animation entries on this object's transform and, once colour references are
 * cached, on its tk2d sprite, its text mesh and its children. Play looks up the animation, stops
 * any running coroutine and starts RunAnimation. RunAnimation records the start local position,
 * rotation and scale, waits for the delay, samples PerformAnimations every frame until the
 * duration is reached and once more at the end, and repeats while loop is set. Each property is
 * its start value moved by its segments times the tween fraction. isAnimating guards against
 * restarts and gates colour writes, and F_StopAllCoroutines clears it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class F_Animator : BaseMonoBehaviour
{
    /// <summary>
    /// Looked up by animationName, and the first match wins in both Play and SetAnimationToTime.
    /// </summary>
    [SerializeField]
    public List<F_Animation> animations;
    /// <summary>
    /// Null until Play or SetAnimationToTime picks an animation; PerformAnimations dereferences it,
    /// so any call that samples needs it set.
    /// </summary>
    private F_Animation currentAnimation;

    /// <summary>
    /// Number of gizmo samples, counting the start; e.g. 5 draws steps at 1/4, 2/4, 3/4 and 4/4 of
    /// the duration.
    /// </summary>
    public int gizmoSteps = 5;
    public float gizmoSize = 1;
    public float gizmoRotationLength = 5;

    public bool playOnEnable = true;
    public string onEnableAnimation = "";
    /// <summary>
    /// When set, disabling stops the coroutine mid-run: the object keeps its last sampled pose and
    /// onComplete is not called.
    /// </summary>
    public bool autoCompleteOnDisable = false;

    /// <summary>
    /// Switches Now to Time.realtimeSinceStartup, so delays and durations ignore Time.timeScale.
    /// </summary>
    public bool useUnscaledDeltaTime = false;

    /// <summary>
    /// Read after each pass, so clearing it ends the run after the current pass. Every pass
    /// restarts from the start values recorded once, and the end events and onComplete wait until
    /// loop is cleared.
    /// </summary>
    public bool loop = false;
    public bool overrideAnimationIncrement = false;
    public bool addDefaultButtonAnimations = false;

    public bool setStartingState = false;
    public string startingAnimation = "";
    /// <summary>
    /// Once set, later enables pose the object at time 0 instead of replaying onEnableAnimation;
    /// ResetFirstPlay clears it, and so does an enable with nothing to play.
    /// </summary>
    bool hasPlayed = false;

    tk2dBaseSprite _sprite;
    tk2dTextMesh _textMesh;

    /// <summary>
    /// Direct children only, filled by CacheColorReferences; the text and sprite lists stay empty
    /// when this object has its own component of that kind.
    /// </summary>
    private List<Renderer> childRenderers;
    private List<tk2dBaseSprite> childSprites;
    private List<tk2dTextMesh> childTexts;

    /// <summary>
    /// AnimateColor writes no colour until CacheColorReferences sets this.
    /// </summary>
    private bool cachedColorRefs = false;

    private int _nextAnimation;
    private bool isAnimating;
    private bool isPaused;

    private int NextAnimation
    {
        set
        {
            _nextAnimation = value;
        }
    }

    public void ResetAnimations() {
        // Runs each animation's Setup against this transform again; because Setup gives the same
        // result when repeated, calling this more than once changes nothing.
        foreach (F_Animation anim in animations) {
            anim.Setup(transform);
        }
    }

    private void Awake()
    {
        ResetAnimations();

        foreach (F_Animation animation in animations) {
            animation.Setup(transform);
        }        

        // Runs after Setup, so the starting pose reads prepared segments.
        SetStartingState();
    }

    private void OnEnable()
    {
        if (playOnEnable && !String.IsNullOrEmpty(onEnableAnimation))
        {
            // In edit mode, or after the first play, the else branch only poses the current
            // animation at time 0, and that needs currentAnimation set.
            if (Application.isPlaying && !hasPlayed)
            {
                Play(onEnableAnimation);

                hasPlayed = true;
            }
            else
            {
                // Force the animation to start in the first frame...
                isAnimating = false;
                // isAnimating is false here, so this sample moves the transform but leaves colours
                // as they are.
                PerformAnimations(0f);
            }
        }
        else
        {
            // Clearing here lets a later enable with an onEnableAnimation set play it again.
            hasPlayed = false;
        }
    }

    private void OnDestroy() {
        // Stops RunAnimation so that no coroutine outlives the object; onComplete is not called.
        F_StopAllCoroutines();
    }

    private void OnDisable() {
        if (autoCompleteOnDisable) {
            F_StopAllCoroutines();
        }
    }

    /// <summary>
    /// Caches the current objects color, as well as all children renderer reference.  
    /// </summary>
    public void CacheColorReferences()
    {
        // This object's own tk2d components are taken first, and children are searched for a kind
        // only when the object lacks its own.
        _textMesh = GetComponent<tk2dTextMesh>();
        _sprite = GetComponent<tk2dBaseSprite>();

        childRenderers = new List<Renderer>();
        childSprites = new List<tk2dBaseSprite>();
        childTexts = new List<tk2dTextMesh>();

        for (int i = 0; i < transform.childCount; i++) 
        {
            // The old Component.renderer shortcut, which is null for a child with no renderer.
            Renderer r = transform.GetChild(i).renderer;
            if (r != null)
                childRenderers.Add(r);

            if (_textMesh == null) {
                tk2dTextMesh text = transform.GetChild(i).GetComponent<tk2dTextMesh>();
                if (text != null) {
                    childTexts.Add(text);
                }
            }

            if (_sprite == null) {
                tk2dBaseSprite sprite = transform.GetChild(i).GetComponent<tk2dBaseSprite>();
                if (sprite != null) {
                    childSprites.Add(sprite);
                }
            }
        }

        cachedColorRefs = true;
    }

    /// <summary>
    /// With setStartingState, the object starts posed at the beginning of startingAnimation.
    /// </summary>
    void SetStartingState()
    {
        if (setStartingState && !String.IsNullOrEmpty(startingAnimation))
        {
            // SetAnimationToTime sets isAnimating before it samples, which is what lets
            // AnimateColor write the starting colour.
            SetAnimationToTime(startingAnimation, 0f);
            // Posed, not playing: the animation can still be played from here.
            isAnimating = false;
        }
    }

    /// <summary>
    /// This will force the animator to skip the initial play when OnEnable is called. 
    /// </summary>
    public void ResetFirstPlay()
    {
        hasPlayed = false;
    }

    private void HandleFirstPlay()
    {
        if (Application.isPlaying && playOnEnable && !string.IsNullOrEmpty(onEnableAnimation))
        {
            if (!hasPlayed)
            {
                Play(onEnableAnimation);
                hasPlayed = true;
            }
        }
        else
        {
            if (!hasPlayed)
            {
                isAnimating = false;
                PerformAnimations(0f);
                hasPlayed = true;
            }
        }
    }


    /// <summary>
    /// Stops the coroutine where it is and leaves the current pose; a later Play records this
    /// paused pose as its new start.
    /// </summary>
    public void Pause(){
        F_StopAllCoroutines();
        isPaused = true;
    }

    /// <summary>
    /// Keeps the animator enabled once an animation ends; otherwise it disables itself until the
    /// next animation.
    /// </summary>
    public bool SuppressDisabling;

    /// <summary>
    /// Captured when RunAnimation starts, so each Play works relative to where the object is at
    /// that moment; e.g. playing a +1 x move twice in a row ends 2 units over.
    /// </summary>
    private Vector3 startPosition;
    private Vector3 startRotation;
    private Vector3 startScale;

    /// <summary>
    /// Entries are never removed, so adding the same handler twice sends its message twice.
    /// </summary>
    private readonly List<(string animName, string eventName, string audioEvent, tk2dAnimationTrigger.Time time)> eventHandlers =
        new List<(string animName, string eventName, string audioEvent, tk2dAnimationTrigger.Time time)>();

    private Transform baseTransform
    {
        get { return transform; }
    }

    private float Now
    {
        get { return useUnscaledDeltaTime ? Time.realtimeSinceStartup : Time.time; }
    }

    /// <summary>
    /// Plays the named animation from the current transform, after its delay, and calls onComplete
    /// when it ends. An animation that is already playing is restarted only with forcePlay.
    /// </summary>
    public void Play(string animName, bool forcePlay = false, Action<EventParamsInfo> onComplete = null)
    {
        F_Animation anim = animations.Find(a => a.animationName == animName);
        if (anim == null)
        {
            // An unknown name only logs an error: no coroutine starts and onComplete is not
            // called.
            UnityEngine.Debug.LogError("Animator animation '" + animName + "' not found on " + transform.name);
            return;
        }
        Play(anim, forcePlay, onComplete);
    }

    // Animate, DoAnimation and PlayAnimation are Play under the names other scripts use.
    public void Animate(string animName, Action<EventParamsInfo> onComplete = null)
    {
        Play(animName, false, onComplete);
    }

    public void Animate(int index)
    {
        // An index out of range throws ArgumentOutOfRangeException from the list.
        Play(animations[index], false, null);
    }

    public void DoAnimation(string animName)
    {
        Play(animName);
    }

    public void PlayAnimation(string animName, bool forcePlay)
    {
        Play(animName, forcePlay);
    }

    private void Play(F_Animation anim, bool forcePlay, Action<EventParamsInfo> onComplete)
    {
        // Replaying the running animation without forcePlay is ignored, and the new onComplete is
        // dropped; a different animation always replaces the current one.
        if (isAnimating && currentAnimation == anim && !forcePlay)
            return;

        // Stopping the old coroutine first means its onComplete never runs.
        F_StopAllCoroutines();
        currentAnimation = anim;
        StartCoroutine(RunAnimation(onComplete));
    }

    private System.Collections.IEnumerator RunAnimation(Action<EventParamsInfo> onComplete)
    {
        // A previous run may have disabled the component; switching it back on also makes Unity
        // call OnEnable.
        this.enabled = true;
        isAnimating = true;
        isPaused = false;
        startPosition = baseTransform.localPosition;
        startRotation = baseTransform.localEulerAngles;
        startScale = baseTransform.localScale;

        // Start handlers fire before the delay, and end handlers fire only after the final pass,
        // when loop is off.
        RaiseEvents(true);
        do
        {
            float start = Now;
            // The delay is waited again on every loop pass.
            while (Now - start < currentAnimation.delay)
                yield return null;

            start = Now;
            while (Now - start < currentAnimation.duration)
            {
                // Elapsed time is always below the duration here, so the last frame's sample can
                // fall short; the call after the loop lands exactly on the duration.
                PerformAnimations(Now - start);
                yield return null;
            }
            // With a duration of 0 the loop above never runs, and this one sample uses a tween
            // fraction of 1.
            PerformAnimations(currentAnimation.duration);
        }
        while (loop);
        RaiseEvents(false);

        isAnimating = false;
        if (!SuppressDisabling)
            this.enabled = false;
        // onComplete receives an empty EventParamsInfo.
        if (onComplete != null)
            onComplete(new EventParamsInfo());
    }

    public void Stop()
    {
        // Leaves the current pose and isAnimating false; the component stays enabled and
        // onComplete is not called.
        F_StopAllCoroutines();
    }

    /// <summary>
    /// Stops and puts the object back at the start of its current animation.
    /// </summary>
    public void Hide()
    {
        F_StopAllCoroutines();
        // Samples time 0 from the stored start values, which is the pose the last run began from;
        // no colour is written because isAnimating is now false.
        if (currentAnimation != null)
            PerformAnimations(0f);
    }

    private void F_StopAllCoroutines()
    {
        StopAllCoroutines();
        // Clearing isAnimating lets the next Play of the same animation restart, and it also stops
        // AnimateColor from writing.
        isAnimating = false;
    }

    /// <summary>
    /// When the animation starts (or ends, for any other trigger time), sends eventName to this
    /// object with the audio event's name.
    /// </summary>
    public void AddEventHandler(string animName, string eventName, string audioEvent, tk2dAnimationTrigger.Time time)
    {
        eventHandlers.Add((animName, eventName, audioEvent, time));
    }

    private void RaiseEvents(bool atStart)
    {
        foreach (var handler in eventHandlers)
        {
            // Any trigger time other than AtStart counts as end of animation and matches atStart
            // false.
            if (handler.animName == currentAnimation.animationName && (handler.time == tk2dAnimationTrigger.Time.AtStart) == atStart)
                SendMessage(handler.eventName, handler.audioEvent, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// How far the current animation's tween has gone at this time, from 0 to 1 (a bell goes up to
    /// 1 and back).
    /// </summary>
    private float Tween(float time)
    {
        // Time is normalised and clamped to 0..1, and a zero or negative duration goes straight to
        // 1. E.g. duration 2 and time 0.5 give t 0.25, so EaseIn is 0.0625, EaseOut 0.4375 and
        // EaseInOut 0.15625.
        float t = currentAnimation.duration > 0f ? Mathf.Clamp01(time / currentAnimation.duration) : 1f;
        switch (currentAnimation.tweenType)
        {
            case F_Animation.TweenType.EaseIn:
                return t * t;
            case F_Animation.TweenType.EaseOut:
                return t * (2f - t);
            case F_Animation.TweenType.EaseInOut:
                return t * t * (3f - 2f * t);
            case F_Animation.TweenType.FastInOut:
                // A cubic centred on t 0.5: 0 at the start and 1 at the end, steep at both ends
                // and flat through the middle; e.g. t 0.25 gives 0.4375.
                return 0.5f + 4f * (t - 0.5f) * (t - 0.5f) * (t - 0.5f);
            case F_Animation.TweenType.Bell:
                // Rises to 1 at t 0.5 and falls back to 0, so a bell animation ends at its start
                // pose.
                return (float)Math.Sin(t * Math.PI);
            default:
                // Linear and any other value pass t through unchanged.
                return t;
        }
    }

    private static Vector3 Segments(F_Animation.AnimationProperty property)
    {
        // Only the first three segments; a fourth colour segment, used as alpha, is read
        // separately.
        return new Vector3(property.segments[0], property.segments[1], property.segments[2]);
    }

    // Position and rotation move by their segments; scale goes from 1 to its segments, as factors.
    private Vector3 GetAnimatedPosition(float time)
    {
        return GetAnimatedPosition(time, startPosition);
    }

    private Vector3 GetAnimatedPosition(float time, Vector3 from)
    {
        // E.g. start (0,0,0), segments (2,0,0) and a Linear tween halfway through give (1,0,0).
        return from + Segments(currentAnimation.animPosition) * Tween(time);
    }

    private Vector3 GetAnimatedRotation(float time)
    {
        return GetAnimatedRotation(time, startRotation);
    }

    private Vector3 GetAnimatedRotation(float time, Vector3 from)
    {
        // Euler angles in degrees are added per axis, so a y segment of 360 spins one full turn.
        return from + Segments(currentAnimation.animRotation) * Tween(time);
    }

    private Vector3 GetAnimatedScale(float time)
    {
        return GetAnimatedScale(time, startScale);
    }

    private Vector3 GetAnimatedScale(float time, Vector3 from)
    {
        // Scale multiplies the start: segments (2,2,2) at tween 0.5 give 1.5 times the start
        // scale.
        return Vector3.Scale(from, Vector3.Lerp(Vector3.one, Segments(currentAnimation.animScale), Tween(time)));
    }

    /// <summary>
    /// Goes from the given colour towards the colour segments (red, green, blue, and alpha when a
    /// fourth segment is given).
    /// </summary>
    private Color GetAnimatedColor(float time, Color from)
    {
        List<float> s = currentAnimation.animColor.segments;
        float k = Tween(time);
        // E.g. from white toward segments (1,0,0) at tween 0.5 gives (1,0.5,0.5), and alpha stays
        // unchanged without a fourth segment.
        return new Color(
            Mathf.Lerp(from.r, s[0], k),
            Mathf.Lerp(from.g, s[1], k),
            Mathf.Lerp(from.b, s[2], k),
            s.Count > 3 ? Mathf.Lerp(from.a, s[3], k) : from.a);
    }

    /// <summary>
    /// Samples the named animation at one time without starting the coroutine, using the start
    /// values stored by the last run, which are zero vectors before any run. It leaves isAnimating
    /// true, so a Play of the same animation is then ignored until a stop or forcePlay.
    /// </summary>
    public void SetAnimationToTime(string animName, float animateTime)
	{
		int index = 0;
		bool found = false;
		
		foreach(F_Animation anim in animations)
		{
			if(anim.animationName == animName)
			{
				found = true;
				break;
			}
			
			index++;
		}
	   
	    if(found)
        {
			isAnimating = true;
			currentAnimation = animations[index];
            PerformAnimations(animateTime);
		}
		else
		{
			// An unknown name logs an error and leaves the current animation and the pose
			// unchanged.
			UnityEngine.Debug.LogError("Animator animation '" + animName + "' not found on " + transform.name);
		}
	}

    public void SetAnimationToTime(int index, float animateTime)
    {

        // menu disable
        this.enabled = true;

        // An empty list does nothing, and an index out of range only logs a warning; unlike the
        // string overload, this one enables the component first.
        if (animations.Count > 0)
        {
            if (index < 0 || index >= animations.Count)
            {
                UnityEngine.Debug.LogWarning("index for aniamtion not valid");
            }
            else
            {
                isAnimating = true;
                currentAnimation = animations[index];

                PerformAnimations(animateTime);


            }
        }
    }

    /// <summary>
    /// Writes only the properties whose animate flag is set; the others keep whatever pose they
    /// already have.
    /// </summary>
    private void PerformAnimations(float animateTime)
    {
        // continue animating the current animation
        if (currentAnimation.animPosition.animate) {
            baseTransform.localPosition = GetAnimatedPosition(animateTime);
        }

        if (currentAnimation.animRotation.animate)
        {
            baseTransform.localEulerAngles = GetAnimatedRotation(animateTime);
        }

        if (currentAnimation.animScale.animate)
        {
            baseTransform.localScale = GetAnimatedScale(animateTime);
        }

        if (currentAnimation.animColor.animate)
        {
            AnimateColor(animateTime);
        }
    }

    /// <summary>
    /// Applies the color (via the "_Color" property in shaders) to the animated object and all children in the tree. 
    /// </summary>
    /// <param name="animateTime"></param>
    private void AnimateColor(float animateTime)
    {
        // Colour is written only while isAnimating is true and after CacheColorReferences has run,
        // so samples from Hide or OnEnable at time 0 leave colours unchanged.
        if (isAnimating && cachedColorRefs)
        {
            Color animColor;
            if (currentAnimation.animateAlphaOnly)
            {
                // Alpha-only mode reads this object's tk2dBaseSprite, else its tk2dTextMesh, else
                // white.
                animColor = GetAnimatedColor(animateTime, _sprite != null ? _sprite.color : (_textMesh != null ? _textMesh.color : Color.white));
            }
            else
            {
                // Full-colour mode always starts from white, not from the object's current colour.
                animColor = GetAnimatedColor(animateTime, Color.white);
            }

            if (animColor != null)
            {
                if (_textMesh != null)
                    _textMesh.color = animColor;

                if (_sprite != null)
                    _sprite.color = animColor;

                // check renderer and sprites
                for (int i = 0; i < (childRenderers.Count); i++)
                {
                    // Renderer.material gives each child its own material instance; in alpha-only
                    // mode each child keeps its own RGB and takes only the animated alpha.
                    if (childRenderers[i].material != null) {
                        if (currentAnimation.animateAlphaOnly) {
                            childRenderers[i].material.color = new Color(childRenderers[i].material.color.r, childRenderers[i].material.color.g, childRenderers[i].material.color.b, animColor.a);
                        }else
                            childRenderers[i].material.color = animColor;
                    }
                }

                // check text and sprites
                for (int i = 0; i < (childTexts.Count); i++) {
                    // Children destroyed since caching compare equal to null and are skipped.
                    tk2dTextMesh textMesh = childTexts[i];
                    if (textMesh != null)
                        textMesh.color = animColor;
                }

                // check renderer and sprites
                for (int i = 0; i < (childSprites.Count); i++) {

                    tk2dBaseSprite textMesh = childSprites[i];
                    if (textMesh != null)
                        textMesh.color = animColor;
                }
            }
        }
    }

    /// <summary>
    /// Draws gizmoSteps - 1 samples, each computed from the previous sample instead of the start:
    /// green spheres for position, blue rays for rotation, and yellow lines along the path.
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        if (currentAnimation != null && currentAnimation.showGizmosInEditor)
        {

            Vector3 startPosition = transform.position;
            Vector3 startScale = transform.localScale;
            Vector3 startForward = transform.forward;


            Gizmos.color = Color.white;
            Gizmos.DrawWireSphere(startPosition, gizmoSize);
            Gizmos.DrawRay(startPosition, startForward * gizmoRotationLength);

            Vector3 previousP = startPosition;
            Vector3 previousS = startScale;
            Vector3 previousF = startForward;

            int i;
            for (i = 1; i < gizmoSteps; i++)
            {
                float time = currentAnimation.duration * (i / (gizmoSteps - 1f));

                Vector3 p = GetAnimatedPosition(time, previousP);
                Vector3 s = GetAnimatedScale(time, previousS);
                Vector3 f = GetAnimatedRotation(time, previousF);

                if (currentAnimation.animPosition.animate)
                {
                    Gizmos.color = Color.green;
                    Gizmos.DrawWireSphere(p, gizmoSize * s.magnitude);
                }

                if (currentAnimation.animRotation.animate)
                {
                    Gizmos.color = Color.blue;
                    if (currentAnimation.animPosition.animate)
                    {
                        Gizmos.DrawRay(p, f * gizmoRotationLength * s.magnitude);
                    }
                    else
                    {
                        Gizmos.DrawRay(previousP, f * gizmoRotationLength * s.magnitude);
                    }
                }

                if (currentAnimation.animPosition.animate)
                {

                    Gizmos.color = Color.yellow;
                    Gizmos.DrawLine(previousP, p);
                }
                previousP = p;
                previousS = s;
                previousF = f;
            }
        }
    }
}
