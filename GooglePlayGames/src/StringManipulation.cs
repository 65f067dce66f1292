using UnityEngine;

public class StringManipulation {
	/* This function will remove the "(Clone)" instantiation tag
	 * from a game object name. Used for naming objects from 
	 * memory without instantiation tags. */
	public static void TrimCloneFromName ( GameObject go ) {
		// Replace removes every occurrence, so "Rock(Clone)(Clone)" becomes "Rock".
		go.name = go.name.Replace( "(Clone)", "" );
	}
	
	/* This function Appends a number to the end of a game object name
	 * Number based on childIndex. Used from memory for naming objects. */
	public static void TrimAppendNumber ( GameObject go ) {
		go.name = go.name.SetNumberFromName( go.GetChildIndex() );
	}
}
