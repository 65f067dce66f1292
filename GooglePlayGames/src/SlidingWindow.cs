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
		base.Awake();
		setup();
		SetSizeAndEnsureDisabled( windowSize );
	}
	
	/// <summary>
	/// Hook for subclasses; SlidingMeshWindow overrides it to collect mesh renderers.
	/// </summary>
	protected virtual void setup() {
	}
	
	public void SetSizeAndEnsureDisabled( int size ) {
		windowSize = size;
		ClearWindow();
		current = 0;
	}
	
	private void OnTriggerEnter( Collider col ) {
		// Each time the player comes through, the window moves one object on.
		if( on && col.CompareTag( DashConstants.PLAYER ) ) {
			SetWindow( current + 1 );
		}
	}
	
	private void SetWindow( int start ) {
		ClearWindow();
		current = start;
		for( int i = start; i < start + windowSize && objects.Count > 0; i++ ) {
			objects[i % objects.Count].SetActive( true );
		}
	}
	
	private void ClearWindow() {
		foreach( GameObject o in objects ) {
			o.SetActive( false );
		}
	}
	
	public void DestroyUnused() {
		// Whatever is outside the window now is not needed again.
		foreach( GameObject o in objects.ToArray() ) {
			if( !o.activeSelf ) {
				objects.Remove( o );
				Destroy( o );
			}
		}
		current = 0;
	}
}
