global using PopUpManager = GuiManager;
global using PopupManager = GuiManager;
global using PopUpGOManager = GuiManager;
global using PopUpHubLauncher = GuiManager;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens pop-up windows from their prefabs under Resources/UI (named after the window class),
/// keeps the open ones in opening order, newest last, and closes them. A window's exit closes it.
/// Callers also reach this class as PopUpManager, PopupManager, PopUpGOManager and PopUpHubLauncher.
/// </summary>
public class GuiManager : SingletonManager<GuiManager>
{
	/// <summary>
	/// Event parameters carrying the displayer a pop-up was added through.
	/// </summary>
	public class PopupAddEvent : EventParamsInfo
	{
		public object displayer;
	}

	private const string PREFAB_PATH = "UI/";

	/// <summary>
	/// The window class opened for each pop-up spawned by type, by name, so this class builds
	/// without the windows. The world drum is the world map's screen; the Facebook dock, login and
	/// newsfeed are the game's Facebook dialog.
	/// </summary>
	private static readonly Dictionary<PopupType, string> windowClasses = new Dictionary<PopupType, string>
	{
		{ PopupType.UPGRADE_CHARACTER, "PopUp_UpgradeCharacter" },
		{ PopupType.GUIReceiptScreen, "PopUpGO_Purchase" },
		{ PopupType.GUIRechargeEnergyBundlesScreen, "PopUpGO_OutOfCharge" },
		{ PopupType.GUIAchievementsScreen, "AchievementsGOPopup" },
		{ PopupType.WORLD_DRUM, "WorldDrumScreen" },
		{ PopupType.ACHIEVEMENTS, "AchievementsGOPopup" },
		{ PopupType.WORLD_DRUM_LOADING, "PopUpGO_Waiting" },
		{ PopupType.INFO, "PopUp_Information" },
		{ PopupType.WAIT, "PopUpGO_Waiting" },
		{ PopupType.NETWORK_ERROR, "NetworkErrorPopUp" },
		{ PopupType.FACEBOOK_DOCK, "PopUp_FacebookHalfSizeDialog" },
		{ PopupType.FACEBOOK_LOGIN, "PopUp_FacebookHalfSizeDialog" },
		{ PopupType.FACEBOOK_NEWSFEED, "PopUp_FacebookHalfSizeDialog" },
		{ PopupType.GenericReward, "GenericRewardGOPopup" },
		{ PopupType.GenericOk, "PopUpGO_SimpleOk" },
		{ PopupType.YesNoPopup, "PopUpGO_SimpleYesNo" },
		{ PopupType.Leaderboard, "PopUpGO_Leaderboards" },
		{ PopupType.Tickets, "TicketsGOPopup" },
		{ PopupType.SelectRider, "PopUpGO_SelectRider" },
	};

	/// <summary>
	/// Where the player is, for tracking, and whether a second screen or the tickets screen is
	/// up over the windows.
	/// </summary>
	public static AppTrackingInfo appTrackingInfo = new AppTrackingInfo();
	public static bool SecondScreenActive;
	public static bool TicketScreenActive;

	/// <summary>
	/// What a window hands on to the next: the rewards to show, or the special event picked.
	/// </summary>
	public object playerRewards;

	/// <summary>
	/// Told the parameters when a window opened by CreatePopUp closes.
	/// </summary>
	public Action<object[]> PopUpClosedHandler;

	public bool IsAtlasLoadingNeeded;

	private readonly List<PopUpGOAbstract> popups = new List<PopUpGOAbstract>();

	/// <summary>
	/// Opens the window of that type; a window that is a screen is switched to, under the pop-ups,
	/// and none is returned.
	/// </summary>
	public static PopUpGOAbstract AddPopUp(PopupType popupType, params object[] parameters)
	{
		Type windowClass = Type.GetType(windowClasses[popupType]);
		if (typeof(F_Panel).IsAssignableFrom(windowClass))
		{
			F_StateManager.self.SwitchScreen(windowClass.Name);
			return null;
		}
		return InitializeAndOpenPopUp(windowClass, false, false, parameters);
	}

	public static void SpawnPopUp(PopupType popupType)
	{
		AddPopUp(popupType);
	}

	public static void OpenPopUp(Type windowClass, bool loadAtlas, params object[] parameters)
	{
		InitializeAndOpenPopUp(windowClass, loadAtlas, false, parameters);
	}

	/// <summary>
	/// Instantiates the window's prefab, adding the window component where the prefab lacks it,
	/// and builds the window from the parameters. Atlases and modality only concern drawing, which
	/// this build does not do, so neither flag is read.
	/// </summary>
	public static PopUpGOAbstract InitializeAndOpenPopUp(Type windowClass, bool loadAtlas, bool modal, params object[] parameters)
	{
		PopUpGOAbstract popup = (PopUpGOAbstract)Instantiate(Resources.Load(PREFAB_PATH + windowClass.Name, windowClass));
		popup._exitCallback = delegate(string[] exitParameters)
		{
			Instance.Close(popup);
		};
		Instance.popups.Add(popup);
		popup.SetData(parameters);
		popup.CreatePopUpWindow(parameters);
		return popup;
	}

	/// <summary>
	/// Closes the newest open window; when notify is set its exit callback first gets the
	/// parameters.
	/// </summary>
	public static void ClosePopUp(string[] parameters, bool notify = true)
	{
		List<PopUpGOAbstract> open = Instance.popups;
		if (open.Count == 0)
		{
			return;
		}
		PopUpGOAbstract popup = open[open.Count - 1];
		if (notify)
		{
			popup._exitCallback(parameters);
		}
		Instance.Close(popup);
	}

	public int PopUpBeingShownCount
	{
		get { return popups.Count; }
	}

	/// <summary>
	/// Closes every open window.
	/// </summary>
	public void DestroyPopups()
	{
		CloseAllPopups();
	}

	/// <summary>
	/// Opens the window of that type; when it closes, PopUpClosedHandler is told its parameters.
	/// </summary>
	public PopUpGOAbstract CreatePopUp(PopupType popupType, params object[] parameters)
	{
		PopUpGOAbstract popup = InitializeAndOpenPopUp(Type.GetType(windowClasses[popupType]), false, false, parameters);
		popup._exitCallback = delegate(string[] exitParameters)
		{
			Close(popup);
			if (PopUpClosedHandler != null)
			{
				PopUpClosedHandler(exitParameters);
			}
		};
		return popup;
	}

	/// <summary>
	/// Closes that window, or the newest one when none is named.
	/// </summary>
	public void ClosePopup(PopUpGOAbstract popup)
	{
		Close(popup ?? popups[popups.Count - 1]);
	}

	/// <summary>
	/// Forgets the screens queued to open after the windows; none are queued in this build.
	/// </summary>
	public void ClearPanelPath()
	{
	}

	public static void CloseAllPopups()
	{
		foreach (PopUpGOAbstract popup in Instance.popups.ToArray())
		{
			Instance.Close(popup);
		}
	}

	/// <summary>
	/// Forgets the window and destroys it at the end of the frame, whether or not it was opened
	/// here; closing it twice does no harm.
	/// </summary>
	internal void Close(PopUpGOAbstract popup)
	{
		popups.Remove(popup);
		Destroy(popup.gameObject);
	}
}
