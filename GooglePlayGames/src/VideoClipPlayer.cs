using UnityEngine;
using System.Collections;

public class VideoClipPlayer : MonoBehaviour 
{
    // Use this for initialization
    IEnumerator Start()
	{
		// Both device platforms play the same clip with no on-screen controls. Other platforms
		// wait three seconds and then load the main menu.
		if (Application.platform == RuntimePlatform.Android)
		{
			Handheld.PlayFullScreenMovie("HotDogsVideo.mp4", UnityEngine.Color.black, FullScreenMovieControlMode.Hidden);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Handheld.PlayFullScreenMovie("HotDogsVideo.mp4", UnityEngine.Color.black, FullScreenMovieControlMode.Hidden);
		}
		else
		{
			// editor, just go to the main menu
			yield return new WaitForSeconds(3);
			SceneLoader.Instance.LoadScene("_MainMenu");
		}
	}
	
	/// <summary>
	/// This destroys the whole GameObject, not just this component.
	/// </summary>
	public void DestroyNow()
	{
		Destroy(this.gameObject); // this is a text card that's over the movie being loaded, which isn't really showing if the movie has loaded, so 			// showing this text card stops the jittering where you see the loading line. When the card is destroyed the player 					// will have loaded the movie, and the movie will then play straight away.
	}
}
