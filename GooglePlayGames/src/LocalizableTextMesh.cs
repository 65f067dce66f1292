/*
 * tk2d text mesh whose text is the localized string for _stringId, set on Awake and in the editor;
 * the setter does not change _stringId.
 */
using UnityEngine;

[AddComponentMenu("2D Toolkit/Text/LocalizableTextMesh")]
[ExecuteInEditMode]
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class LocalizableTextMesh : tk2dTextMesh {
	

    public string _stringId = "";
    public string stringId {
		set{
			text = Localize.text(value);
		}
	}
	protected override void Awake() {
		stringId = _stringId;
    }
}
