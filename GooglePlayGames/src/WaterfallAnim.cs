using UnityEngine;
	
public class WaterfallAnim : MonoBehaviour {
	
	public float _animSpeed = 1.5f;

	private float _uvTieX = 1.0f;

	private Renderer _myRenderer;


	// Use this for initialization
	void Start () {
		_myRenderer = GetComponent<Renderer>();
		renderer.material.SetTextureScale("_MainTex", new Vector2(1.0f, 3f));
	}
	
	// Update is called once per frame	
	void Update () {
		
		
		// The Y offset advances _animSpeed texture lengths per second; X stays fixed at 1.
		renderer.material.SetTextureOffset("_MainTex", new Vector2(_uvTieX, Time.time * _animSpeed));
	}
}
