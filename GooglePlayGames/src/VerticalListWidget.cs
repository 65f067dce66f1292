/*
 * Base for list widgets, giving each a vertical spacing set in the Inspector.
 */
using UnityEngine;

public class VerticalListWidget : BaseMonoBehaviour {
    [SerializeField]
    protected float ySpacing;
}
