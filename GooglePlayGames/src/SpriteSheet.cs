using UnityEngine;

public class SpriteSheet : MonoBehaviour {
	
	public int _uvTieX;         // This is how many tiles we have in our UV X axis
	public int _uvTieY;         // This is how many tiles we have in our UV Y axis
	public int _fps;			// This is how many frames per second our animation will play
	
	private Renderer _myRenderer;
	private int _lastIndex = -1;    // This is the last tile position.. start off negative

	
	// Use this for initialization
	void Start () {
		_myRenderer = renderer; // Cache our renderer
		// With 4 by 2 tiles the scale is (0.25, 0.5), so one tile fills the surface.
		renderer.material.SetTextureScale("_MainTex", new Vector2((1.0f / _uvTieX), (1.0f / _uvTieY))); // Fix our tiling, according to x&y tiles
	}
	// Update is called once per frame
	void Update () {

		int index = (int)(Time.time * _fps); // Get our current frame according to time and fps.
		// Both tile counts must be above zero or the modulo throws; the frame wraps after the last
		// tile.
		index = index % (_uvTieX * _uvTieY); // How many frames we can have in total.

		if (index != _lastIndex){ // Only update offset when needed.
			int _y = (int)(index / _uvTieX); // Get the tile Y array axis according to our UV tile X axis
			// Index 5 on a 4 by 2 sheet gives _y 1, _x 1 and offset (0.25, 0); rows count down
			// from the texture top.
			int _x = index - (_uvTieX * _y); // Get the tile X array axis by deducting the Y axis from what the UV tile X axis has.

			//  Fix our Offset via Vector2 according to x&y which are now calculated according to UV tiles.
			_myRenderer.material.SetTextureOffset("_MainTex", new Vector2((_x * (1.0f / _uvTieX)), (1.0f -(1.0f / _uvTieY) - (_y * (1.0f / _uvTieY)))));
			_lastIndex = index; // Save the current index as the last index in the tile array.
		}
	}
}
