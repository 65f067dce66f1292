using UnityEngine;

public class DragToPanPanel : BaseMonoBehaviour, F_EventListener {
    public const string DISABLE_DRAG_PANEL = "disableDragPanel";
    public const string ENABLE_DRAG_PANEL = "enableDragPanel";
    private const int FINGERID_NONE = -1;
    private const float EPSILON = 0.1f;
    private const float TRACKING_EPSILON = 2;
    [SerializeField]
    private Transform objectToDrag;
    /// <summary>
    /// Public fields are serialized, so these bounds can be set in the Inspector as well as by
    /// other scripts.
    /// </summary>
    public float minX;
    public float maxX;
    public float minY;
    public float maxY;
    [SerializeField]
    private float friction;
    [SerializeField]
    private float scrollRate;
    private int currentFingerId;
    private bool draggingEnabled;
    private bool isTracking;
    
    /// <summary>
    /// Where the tracked finger was last, and how fast the object moves on once let go.
    /// </summary>
    private Vector3 lastTouchPosition;
    private Vector3 velocity;
    
    private void Start() {
        currentFingerId = FINGERID_NONE;
        draggingEnabled = true;
        isTracking = false;
        EventManager.Instance.AddListener(DISABLE_DRAG_PANEL, DisableDragPanel);
        EventManager.Instance.AddListener(ENABLE_DRAG_PANEL, EnableDragPanel);
    }
    /// <summary>
    /// Keeps the dragged object inside the bounds.
    /// </summary>
    public void Clamp() {
        Vector3 position = objectToDrag.localPosition;
        position.x = Mathf.Clamp(position.x, minX, maxX);
        position.y = Mathf.Clamp(position.y, minY, maxY);
        objectToDrag.localPosition = position;
    }
    /// <summary>
    /// The scrollRate parameter hides the serialized field of the same name. Callers that omit it
    /// get 2, not the Inspector value, and the field is reachable here only as this.scrollRate.
    /// </summary>
    public void SetTargetPos(float x, float y, bool immediate, float scrollRate = 2) {
        // Either jumps there, or scrolls there in 1/scrollRate seconds; the bounds hold either way.
        velocity = Vector3.zero;
        Vector3 from = objectToDrag.localPosition;
        Vector3 to = new Vector3(x, y, from.z);
        if (immediate) {
            objectToDrag.localPosition = to;
            Clamp();
            return;
        }
        LeanTween.value(gameObject, t => {
            objectToDrag.localPosition = Vector3.Lerp(from, to, t);
            Clamp();
        }, 0f, 1f, 1f / scrollRate);
    }
    /// <summary>
    /// Follows one finger: a drag starts once it has moved past the tracking threshold, and the
    /// object moves with it, a screen height of movement being this.scrollRate units.
    /// </summary>
    private void ProcessTouches() {
        for (int i = 0; i < Input.touchCount; i++) {
            Touch touch = Input.GetTouch(i);
            Vector3 position = touch.position;
            if (currentFingerId == FINGERID_NONE && touch.phase == TouchPhase.Began) {
                currentFingerId = i;
                lastTouchPosition = position;
                velocity = Vector3.zero;
                isTracking = false;
            } else if (i == currentFingerId) {
                if (touch.phase == TouchPhase.Moved) {
                    Vector3 delta = position - lastTouchPosition;
                    isTracking = isTracking || delta.magnitude > TRACKING_EPSILON;
                    if (isTracking) {
                        Vector3 move = delta * (this.scrollRate / Screen.height);
                        objectToDrag.localPosition += move;
                        velocity = Time.deltaTime > 0f ? move / Time.deltaTime : Vector3.zero;
                        lastTouchPosition = position;
                        Clamp();
                    }
                } else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
                    currentFingerId = FINGERID_NONE;
                    isTracking = false;
                }
            }
        }
    }
    /// <summary>
    /// Let go, the object coasts on, slowed by friction each frame, until it all but stops.
    /// </summary>
    private void Update() {
        if (!draggingEnabled) {
            return;
        }
        ProcessTouches();
        if (currentFingerId == FINGERID_NONE && velocity.magnitude > EPSILON) {
            objectToDrag.localPosition += velocity * Time.deltaTime;
            velocity = velocity * friction;
            Clamp();
        }
    }
    private void DisableDragPanel(EventParamsInfo epi) {
        draggingEnabled = false;
        currentFingerId = FINGERID_NONE;
        isTracking = false;
        velocity = Vector3.zero;
    }
    private void EnableDragPanel(EventParamsInfo epi) {
        draggingEnabled = true;
    }
    private void OnDestroy() {
        EventManager.Instance.RemoveListener(DISABLE_DRAG_PANEL, DisableDragPanel);
        EventManager.Instance.RemoveListener(ENABLE_DRAG_PANEL, EnableDragPanel);
    }
}
