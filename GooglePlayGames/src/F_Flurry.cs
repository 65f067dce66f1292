using UnityEngine;

///<summary>
/// Attach to the GameObject that hold all your other analytics related managers
/// Ensure that this gets destroyed when it is no longer needed.
///</summary>
public class F_Flurry : F_Analytics {
	
	/// <summary>
	/// Does not override init, so Awake adds nothing beyond the base registration.
	/// </summary>
	public F_Flurry () {}
}
