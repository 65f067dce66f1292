/*
 * Draws a test form with Unity's immediate-mode GUI on every OnGUI call: a text field, a float
 * slider from 0 to 1 and an integer slider from -100 to 100, their values kept in fields between
 * frames.
 */
using UnityEngine;

public class BTMessageTest : MonoBehaviour {

	private BluetoothMessage btMessage;
	
	private string stringField;
	private float floatField;
	private int intField;
	
	private void Start ()
	{
		btMessage = new BluetoothMessage();
	}
	
	private void OnGUI ()
	{
		GUILayout.BeginHorizontal ();
		
		GUILayout.Label("Right side is a string.  Left plus bitConverter is a float!");
		stringField = GUILayout.TextField (stringField, GUILayout.MinWidth (250));
		
		
		GUILayout.EndHorizontal ();
		
		GUILayout.BeginHorizontal ();
		floatField = GUILayout.HorizontalSlider (floatField, 0, 1, GUILayout.MinWidth (250));
		GUILayout.Label (floatField.ToString ());
		
		GUILayout.EndHorizontal ();
		
		GUILayout.BeginHorizontal ();
		// The slider yields a float, and rounding keeps the field whole, so 12.6 is stored as 13.
		intField = Mathf.RoundToInt(GUILayout.HorizontalSlider (intField, -100, 100, GUILayout.MinWidth (250)));
		GUILayout.Label (intField.ToString ());
		
		
		GUILayout.EndHorizontal ();
		
		
	}
}
