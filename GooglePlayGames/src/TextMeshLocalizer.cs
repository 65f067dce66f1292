/*
 * Localizes a Unity TextMesh on Awake, in edit mode too: _stringId is looked up and written out;
 * the setter does not change _stringId.
 */
using UnityEngine;

[AddComponentMenu("Mesh/TextMeshLocalizer")]
[ExecuteInEditMode]
[RequireComponent(typeof(TextMesh))]
[RequireComponent(typeof(MeshRenderer))]
public class TextMeshLocalizer : MonoBehaviour {
	private TextMesh _unityTextMesh;
    public string _stringId = "";
	public string stringId{
		
		set{
			_unityTextMesh.text = Localize.text(value);
		}
	}
	
	void Awake() {
		_unityTextMesh = GetComponent<TextMesh>();
		stringId = _stringId;
    }
}
