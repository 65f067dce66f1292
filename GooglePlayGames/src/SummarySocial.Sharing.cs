using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The summary's sharing: the screenshot taken and posted to Twitter or Facebook while a waiting
/// window shows, the windows telling how a post went, the rate-the-app prompt, and the share
/// strings other screens post through this script.
/// </summary>
public partial class SummarySocial
{
	/// <summary>
	/// The localization keys of the posts other screens share.
	/// </summary>
	public enum FBShareString
	{
		HIGHSCORE
	}

	/// <summary>
	/// The buttons' art shows their highlight; nothing else changes on the screen.
	/// </summary>
	private void ButtonHighlightHandler(F_Button button)
	{
	}

	/// <summary>
	/// Shares the screen with the message as a Facebook post.
	/// </summary>
	public void PrepareAndShareImage(string message)
	{
		screenshotObj.SetActive(true);
		StartCoroutine(CoFacebookShare(message, SendPostToFacebookWithNoScreenshotConfirm));
	}

	/// <summary>
	/// Shows the waiting window, takes the screenshot at the end of the frame, then sends it with
	/// the text.
	/// </summary>
	private IEnumerator CoFacebookShare(string shareText, ImagePostWithMessageDelegate sendPost)
	{
		performingAction = true;
		postWaitingPopup = (PopUp_Waiting)GuiManager.InitializeAndOpenPopUp(typeof(PopUp_Waiting), false, true);
		yield return new WaitForEndOfFrame();
		postTex = new Texture2D(screenshotTex.width, screenshotTex.height, TextureFormat.ARGB32, false);
		sendPost(postTex, shareText);
	}

	/// <summary>
	/// Twitter is reached through the iOS Twitter plug-in; on other platforms the post fails.
	/// </summary>
	private void SendPostToTwitterWithNoScreenshotConfirm(Texture2D image, string message)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Twitter.PostImageWithMessage(image, message);
		}
		else
		{
			TWPostFailed(null);
		}
	}

	/// <summary>
	/// Posts the photo with the message to the player's Facebook, once logged in.
	/// </summary>
	private void SendPostToFacebookWithNoScreenshotConfirm(Texture2D image, string message)
	{
		if (!FacebookController.Get().LoggedIn)
		{
			SetFacebookButtonActive();
			return;
		}
		FB.API("/me/photos?message=" + Uri.EscapeDataString(message), Facebook.HttpMethod.POST, delegate(FBResult result)
		{
			if (string.IsNullOrEmpty(result.Error))
			{
				PostSucceeded(null);
			}
			else
			{
				FBPostFailed(null);
			}
		});
	}

	/// <summary>
	/// A frame later, closes the waiting window when asked and shows the message in an OK window.
	/// With endPost, dismissing it makes the screen ready for another share; with isFailure, the
	/// failure is logged.
	/// </summary>
	private IEnumerator CoShowPostFailedPopup(string messageKey, bool closeWaiting = true, bool endPost = true, bool isFailure = true)
	{
		yield return null;
		if (closeWaiting && postWaitingPopup != null)
		{
			postWaitingPopup.StartClose();
		}
		if (isFailure)
		{
			Debug.LogWarning("SummarySocial: " + messageKey);
		}
		okPopup = Utils.CreatePopUp(typeof(PopUp_SimpleOk_FacebookDismissable).Name, Localizer.instance.Translate(messageKey), endPost ? (Action<string[]>)OnPostConfirmPopupDismissed : null) as PopUp_SimpleOk_FacebookDismissable;
	}

	/// <summary>
	/// A frame later, closes the waiting window and tells that the post went through; dismissing
	/// the window calls onDismissed, by default making the screen ready for another share.
	/// </summary>
	private IEnumerator CoShowPostSucceededPopup(string titleKey = "Label.Text.Shared", string bodyKey = "Label.Text.PostSucceeded", string okKey = "Label.Land.Okay", Action<string[]> onDismissed = null)
	{
		yield return null;
		if (postWaitingPopup != null)
		{
			postWaitingPopup.StartClose();
		}
		okPopup = Utils.CreatePopUp(typeof(PopUp_SimpleOk_FacebookDismissable).Name, Localizer.instance.Translate(titleKey) + "\n" + Localizer.instance.Translate(bodyKey), onDismissed ?? OnPostConfirmPopupDismissed) as PopUp_SimpleOk_FacebookDismissable;
	}

	private void OnPostConfirmPopupDismissed(string[] parameters)
	{
		PopupDismissed(null);
	}

	/// <summary>
	/// Counts the run; from MINIMUM_LEVEL_BEFORE_APP_RATING on, every NUM_RUNS_BETWEEN_RATINGS runs
	/// the rate-the-app window opens, a frame later.
	/// </summary>
	private IEnumerator CoShowRateUsPopup()
	{
		yield return null;
		numRunSinceLastRating++;
		if (PlayerInfo.Get().playerLevel >= MINIMUM_LEVEL_BEFORE_APP_RATING && numRunSinceLastRating >= NUM_RUNS_BETWEEN_RATINGS)
		{
			numRunSinceLastRating = 0;
			GuiManager.OpenPopUp(typeof(PopUpGO_RateUs), false);
		}
	}

	/// <summary>
	/// The Kamcord window has gone: the share is over.
	/// </summary>
	private void OnWindowDismissed()
	{
		PopupDismissed(null);
	}
}
