/*
 * On Awake, compares this obstacle's Difficulty with the game manager's difficulty setting and,
 * when they differ, removes the parent. Without only, the parent goes at once. With only, every
 * sibling is destroyed first and the parent after the frame ends. Easy, medium and hard each keep
 * just the obstacles tagged with the same level.
 */
using UnityEngine;
using System.Collections;

public class ObstacleDifficulty : BaseMonoBehaviour 
{
	public bool only;
	/// <summary>
	/// Medium is the zero value, so an unset field reads as Medium.
	/// </summary>
	public enum possibleDifficulty
	{
		Medium = 0,
		Hard = 1,
		Easy = -1,
	};
	
	public possibleDifficulty Difficulty = possibleDifficulty.Medium;
	
	private GameManager gameManager;
	
	void Awake()
	{
		GameObject gameManagerObj = GameObject.FindGameObjectWithTag("GameController");
		
		if (gameManagerObj != null)
			gameManager = gameManagerObj.GetComponent<GameManager>();
		
		// gameManager is dereferenced here, so an object tagged GameController carrying a
		// GameManager must exist when this wakes.
		if(gameManager.difficultySettings == GameManager.possibleDifficultySettings.easy && transform.parent != null && Difficulty != possibleDifficulty.Easy)
		{
			if (only) 
			{
			StartCoroutine(DestroyTwiceDuringFrame());
			} 
			else 
			{
			Destroy(transform.parent.gameObject);
			}
		}
		else if(gameManager.difficultySettings == GameManager.possibleDifficultySettings.medium && transform.parent != null && Difficulty != possibleDifficulty.Medium)
		{
			if (only) 
			{
			StartCoroutine(DestroyTwiceDuringFrame());
			} 
			else 
			{
			Destroy(transform.parent.gameObject);
			}
		}
		else if(gameManager.difficultySettings == GameManager.possibleDifficultySettings.hard && transform.parent != null && Difficulty != possibleDifficulty.Hard)
		{
			if (only) 
			{
			StartCoroutine(DestroyTwiceDuringFrame());
			} 
			else 
			{
			Destroy(transform.parent.gameObject);
			}
		}
		else if (transform.parent != null && Difficulty != possibleDifficulty.Easy && gameManager.difficultySettings != GameManager.possibleDifficultySettings.medium && gameManager.difficultySettings != GameManager.possibleDifficultySettings.hard) 
		{
			if (only) 
			{
			StartCoroutine(DestroyTwiceDuringFrame());
			} 
			else 
			{
			Destroy(transform.parent.gameObject);
			}
		}
	}
	
	/// <summary>
	/// Destroys every sibling first, then the parent after WaitForEndOfFrame. lastSibling keeps
	/// just the last sibling, which was already queued.
	/// </summary>
	IEnumerator DestroyTwiceDuringFrame()
	{
		GameObject parentObject = transform.parent.gameObject;
		GameObject lastSibling = null;
		
		foreach (Transform childTransform in transform.parent)
		{
			if (childTransform.gameObject != gameObject) 
			{
				lastSibling = childTransform.gameObject;
				Destroy(childTransform.gameObject);
			}
		}
		
		// Waiting lets the sibling destroys take effect before the parent, which takes this object
		// with it, is destroyed.
		yield return new WaitForEndOfFrame();
		
		if (parentObject != null)
			Destroy(parentObject);
		
		if (lastSibling != null)
			Destroy(lastSibling);
	}
}
