/*
 * Each frame, moves this object to one edge of the text mesh's world-space renderer bounds, pushed
 * out by padding, and does nothing while no text mesh is set.
 */
using UnityEngine;

/// <summary>
/// Align to text mesh.
/// </summary>
public class AlignToTextMesh : MonoBehaviour
{
    public enum Edge
	{
        Top,
        Bottom,
        Left,
        Right
	}
    public TextMesh textMesh;
    public Edge edge;
    public float padding;

    private void Update() {
        if (textMesh != null) {
            switch(edge) {
                case Edge.Top:
                    // Top and Bottom step a full bounds height from the center, while Left and
                    // Right step half the width; e.g. center y 0, height 2, padding 0.5 gives Top
                    // y 2.5 and Bottom y -2.5.
                    transform.position = textMesh.renderer.bounds.center + Vector3.up * textMesh.renderer.bounds.size.y + Vector3.up * padding;
                    break;
                case Edge.Bottom:
                    transform.position = textMesh.renderer.bounds.center + Vector3.up * (-textMesh.renderer.bounds.size.y) + Vector3.up * (-padding);
                    break;
                case Edge.Left:
                    transform.position = textMesh.renderer.bounds.center + Vector3.right * (-textMesh.renderer.bounds.size.x / 2) + Vector3.right * (-padding);
                    break;
                case Edge.Right:
                    transform.position = textMesh.renderer.bounds.center + Vector3.right * (textMesh.renderer.bounds.size.x/2) + Vector3.right * padding;
                    break;
            }
        }
    }

}
