using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The menus' panel manager: goes to panels through F_StateManager (a panel name is the name of
/// its screen prefab), and keeps the windows of the popups it opened, newest last, as ActivePopup.
/// </summary>
public class F_PanelManager : BaseMonoBehaviour
{
	public const string PRIZE_CENTER = "PrizeCenter";

	public static F_PanelManager Instance;

	public tk2dCamera panelCam;

	private readonly List<PopUpAbstract> popups = new List<PopUpAbstract>();

	public F_PanelResizer Resizer { get; } = new F_PanelResizer();

	/// <summary>
	/// The loaded screen that is showing; buffered screens are kept but not loaded.
	/// </summary>
	public F_Panel ActivePanel
	{
		get { return F_StateManager.self.StateList.Values.FirstOrDefault(panel => panel.PanelLoaded); }
	}

	public PopUpAbstract ActivePopup
	{
		get { return popups.Count > 0 ? popups[popups.Count - 1] : null; }
	}

	protected override void Awake()
	{
		base.Awake();
		Instance = this;
	}

	public bool isPanelOpen(DashEnums.PanelName panel)
	{
		return ActivePanel != null && ActivePanel.name == panel.ToString();
	}

	/// <summary>
	/// The main menu is the state manager's main state.
	/// </summary>
	public void GoToPanel(DashEnums.PanelName panel)
	{
		OpenPanel(panel == DashEnums.PanelName.MainMenu ? F_StateManager.self.mainStateName : panel.ToString());
	}

	public void OpenPanel(string panelName)
	{
		F_StateManager.self.SwitchScreen(panelName);
	}

	/// <summary>
	/// A descriptor opens the window it names through GuiManager; a window made beforehand opens as
	/// it is. Either way the window's exit closes it.
	/// </summary>
	public void OpenPopup(PopUpAbstract popup)
	{
		PopUpGOAbstract window = popup as PopUpGOAbstract ?? popup.OpenPopUpWindow();
		window._exitCallback = delegate { ClosePopup(window); };
		popups.Add(window);
	}

	/// <summary>
	/// A window class is made from its prefab, a descriptor with new.
	/// </summary>
	public T OpenPopup<T>() where T : PopUpAbstract, new()
	{
		T popup = typeof(PopUpGOAbstract).IsAssignableFrom(typeof(T)) ? ComponentSpawner.Create<T>() : new T();
		OpenPopup(popup);
		return popup;
	}

	/// <summary>
	/// Opens the popup on the next frame.
	/// </summary>
	public void DelayedOpenPopup(PopUpAbstract popup)
	{
		StartCoroutine(OpenNextFrame(popup));
	}

	private IEnumerator OpenNextFrame(PopUpAbstract popup)
	{
		yield return null;
		OpenPopup(popup);
	}

	/// <summary>
	/// Closes the top popup, if there is one open.
	/// </summary>
	public void ClosePopup()
	{
		if (popups.Count > 0)
			ClosePopup((PopUpGOAbstract)ActivePopup);
	}

	private void ClosePopup(PopUpGOAbstract window)
	{
		popups.Remove(window);
		GuiManager.Instance.Close(window);
	}

	public void ParametrizedFunction(string[] parameters, Action<string[]> function)
	{
		function(parameters);
	}
}
