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
	/// without the windows.
	/// </summary>
	private static readonly Dictionary<PopupType, string> windowClasses = new Dictionary<PopupType, string>
	{
		{ PopupType.UPGRADE_CHARACTER, "PopUp_UpgradeCharacter" },
		{ PopupType.GUIReceiptScreen, "PopUpGO_Purchase" },
		{ PopupType.GUIRechargeEnergyBundlesScreen, "PopUpGO_OutOfCharge" },
		{ PopupType.GUIAchievementsScreen, "AchievementsGOPopup" },
	};

	public bool IsAtlasLoadingNeeded;

	private readonly List<PopUpGOAbstract> popups = new List<PopUpGOAbstract>();

	public static PopUpGOAbstract AddPopUp(PopupType popupType)
	{
		return InitializeAndOpenPopUp(Type.GetType(windowClasses[popupType]), false, false);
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
