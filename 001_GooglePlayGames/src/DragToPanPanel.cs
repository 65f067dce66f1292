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
    
    private void Start() {
    }
    public void Clamp() {
    }
    /// <summary>
    /// The scrollRate parameter hides the serialized field of the same name. Callers that omit it
    /// get 2, not the Inspector value, and the field is reachable here only as this.scrollRate.
    /// </summary>
    public void SetTargetPos(float x, float y, bool immediate, float scrollRate = 2) {
    }
    private void ProcessTouches() {
    }
    private void Update() {
    }
    private void DisableDragPanel(EventParamsInfo epi) {
    }
    private void EnableDragPanel(EventParamsInfo epi) {
    }
    private void OnDestroy() {
    }
}
