using UnityEngine;

/// <summary>
/// The story being played, while a story scene is loaded: whether the player is in the story, the
/// track of its current part, and its characters (the children of its object).
/// </summary>
public class StoryController : MonoBehaviour
{
	public static StoryController instance;

	public bool isInStory;

	public TrackDefinition currentTrackDefinition;

	private void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Removes the story's characters from the scene.
	/// </summary>
	public void CleanUpCharacters()
	{
		foreach (Transform character in transform)
		{
			Destroy(character.gameObject);
		}
	}
}
