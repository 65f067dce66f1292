/*
 * Writes the serialized text into a text mesh on Awake, using this object's own TextMeshPlus when
 * none is linked.
 */
using UnityEngine;

public class SetTextOnAwake : MonoBehaviour
{
    [SerializeField]
    TextMeshPlus textMesh;
    [SerializeField]
    string text;
    
    private void Awake()
    {
        if (textMesh == null)
        {
            textMesh = this.GetComponent<TextMeshPlus>();
        }
        textMesh.text = text;
    }
}
