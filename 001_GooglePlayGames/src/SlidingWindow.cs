/* Sliding window is a pattern of reusing a set number of objects.
 * It is used for improved performance on multiplatform.
 * */


using UnityEngine;
using System.Collections.Generic;

public class SlidingWindow : BaseMonoBehaviour {

	public List<GameObject> objects;
	public int windowSize;
	public bool on;
	
	/// <summary>
	/// Index where the active window starts in objects; it is private, so only this class moves it.
	/// </summary>
	private int current;

	protected override void Awake() {
	}
	
	/// <summary>
	/// Hook for subclasses; SlidingMeshWindow overrides it to collect mesh renderers.
	/// </summary>
	protected virtual void setup() {
	}
	
	public void SetSizeAndEnsureDisabled( int size ) {
	}
	
	private void OnTriggerEnter( Collider col ) {
	}
	
	private void SetWindow( int start ) {
	}
	
	private void ClearWindow() {
	}
	
	public void DestroyUnused() {
	}
}
