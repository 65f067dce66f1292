/*
 * Switches the game between full-screen UI screens, one active at a time, and keeps the panel and
 * popup history. Each SwitchScreen overload ignores a switch to the screen already active unless
 * forced, and otherwise starts a WaitThenSwitchScreen coroutine; isScreenTransitionInProgress
 * makes these coroutines queue, so one switch runs at a time. A switch records history, buffers or
 * destroys the old screen, reuses a preloaded or registered screen or instantiates the prefab,
 * waits for PanelLoaded, then places and opens it, sets up the UI constants and sends
 * "ScreenChanged". StateList maps prefab names to screen instances for later switches and for
 * ClearBufferedScreens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class F_StateManager : MonoBehaviour {

	/// <summary>
	/// Set to true when CloseAllScreens destroys a loaded screen.
	/// </summary>
	public static bool SafeToUnloadUnusedAssets = false;
	
	public const string BOOT_SCREEN_NAME = "boot";
	public const string MAIN_MENU = null;

	public static F_StateManager self;
	/// <summary>
	/// Prefab name to screen instance, for both loaded and buffered screens; a screen is registered
	/// under its prefab's name.
	/// </summary>
	public Dictionary<string, F_Panel> StateList;
	
	public static string[] MainState;
	
	public string mainStateName;
	public string[] screenPrefabNames;
	public GameObject[] backButtonExceptions;
	public GameObject BackButtonDefault;
	public GameObject UIconstantPrefab;
	public GameObject[] UIConstantsExceptions;
	public static string overrideMainState;
	public Camera uiCamera;
	
	/// <summary>
	/// Set to the prefab when a screen is instantiated, and to the screen's own object in
	/// OpenScreen.
	/// </summary>
	internal GameObject LastScreen;
	
	private F_Panel activeScreen;
	private List<F_Panel> activePanels;
	/// <summary>
	/// Popups in the order they were shown; DeactivatePopUp pops from the top.
	/// </summary>
	internal Stack<GameObject> popUpHistory;
	
	private GameObject uiConstants;
	
	/// <summary>
	/// Destroys the screens kept buffered (loaded once, not showing) and forgets them, so the next
	/// switch to one loads it afresh.
	/// </summary>
	public void ClearBufferedScreens()
	{
		// Iterates over a copy of the keys because entries are removed inside the loop, and
		// removing from a dictionary while enumerating it directly throws.
		foreach (string key in new List<string>(StateList.Keys))
		{
			F_Panel screen = StateList[key];
			// Screens with PanelLoaded false are the buffered ones; the active, loaded screen is
			// kept.
			if (screen != null && !screen.PanelLoaded)
			{
				StateList.Remove(key);
				Destroy(screen.gameObject);
			}
		}
	}
	
	/// <summary>
	/// Screen names with the most recent on top; it can hold null, the MAIN_MENU value.
	/// </summary>
	private Stack<string> panelHistory;
	
	protected virtual void Awake()
	{
		self = this;
		StateList = new Dictionary<string, F_Panel>();
		panelHistory = new Stack<string>();
		popUpHistory = new Stack<GameObject>();
		// An empty list of screen prefab names falls back to the boot screen alone.
		if (screenPrefabNames.Length == 0)
		{
			screenPrefabNames = new string[1] { BOOT_SCREEN_NAME };
		}
	}

	private void SwitchScreen(GameObject newScreenPrefab, bool bufferCurrentScreen = false, bool force = false)
	{
		// Compares by name, so a screen instance named after its prefab counts as already active.
		if (force || activeScreen == null || activeScreen.name != newScreenPrefab.name)
		{
			StartCoroutine(WaitThenSwitchScreen(newScreenPrefab, force, bufferCurrentScreen));
		} else {
			What.The("F");
		}
	}	
	
	public void SwitchScreen(string[] newScreen, bool bufferCurrentScreen = false, bool force = false)
	{
		// Only the first name in the array is compared, and only it is used when loading.
		if (force || activeScreen == null || activeScreen.name != newScreen[0])
		{
			StartCoroutine(WaitThenSwitchScreen(newScreen, force, bufferCurrentScreen));
		} else {
			What.The("F");
		}
	}

	public void SwitchScreen(string screen, bool bufferCurrentScreen = false, bool force = false)
	{
		if (force || activeScreen == null || activeScreen.name != screen)
		{
			StartCoroutine(WaitThenSwitchScreen(new string[1] { screen }, force, bufferCurrentScreen));
		} else {
			What.The("F");
		}
	}
	
	IEnumerator WaitThenSwitchScreen(GameObject newScreenPrefab, bool force, bool bufferCurrentScreen)
	{
		// Waits for any switch already running; no yield comes between this check and setting the
		// flag, so two coroutines cannot both get past it.
		while (isScreenTransitionInProgress)
			yield return null;
		
		isScreenTransitionInProgress = true;
		
		// History is updated before the old screen unloads, whether the new screen is reused or
		// freshly made.
		UpdatePanelHistory(newScreenPrefab);
		
		if (activeScreen != null)
			UnloadOldScreen(bufferCurrentScreen);
		
		// A name missing from StateList may still have a copy under preloadedScreenHolder, which
		// LoadAndInstantiateOrReuseNewScreen reuses.
		if (!StateList.ContainsKey(newScreenPrefab.name))
			LoadAndInstantiateOrReuseNewScreen(newScreenPrefab);
		else
		{
			// A registered screen still under preloadedScreenHolder is marked loaded again so that
			// the wait below ends; it stays parented there.
			if (preloadedScreenHolder.transform.FindChild(newScreenPrefab.name))
				(preloadedScreenHolder.transform.FindChild(newScreenPrefab.name).GetComponent<F_Panel>()).PanelLoaded = true;
			activeScreen = StateList[newScreenPrefab.name];
		}
		
		// A freshly instantiated screen is waited for here until it sets PanelLoaded.
		while (!activeScreen.PanelLoaded)
			yield return null;
		
		// Placed at the world origin however it was obtained.
		activeScreen.transform.position = Vector3.zero;

		UpdateUIConstants(newScreenPrefab);
		
		activeScreen.Open();
		
		if (!activeScreen.isStatic)
			activeScreen.executeRingStack();
		
		// Every cross-scene element listed by the new screen is told to close, so each one needs a
		// CrossSceneUI component.
		foreach (var UIElement in activeScreen.crossSceneElements)
		{
			if (UIElement != null)
				UIElement.GetComponent<CrossSceneUI>().UIClose();
		}

		// Sent only after the screen is open, so listeners see the new screen.
		_EventManager.SendEvent("ScreenChanged", new EventParamsInfo());
				
		isScreenTransitionInProgress = false;
	}

	IEnumerator WaitThenSwitchScreen(string[] newScreen, bool force, bool bufferCurrentScreen)
	{
		while (isScreenTransitionInProgress)
			yield return null;
		
		isScreenTransitionInProgress = true;

		// The prefab is loaded by name here for history, and loaded again for the load and
		// UI-constants steps below.
		UpdatePanelHistory(ResourceManager.Load(newScreen[0]) as GameObject);

		if(activeScreen != null)
			UnloadOldScreen(bufferCurrentScreen);

		if (!StateList.ContainsKey(newScreen[0])) //screen doesn't exist yet - likely in a buffered prefab - go get it!
			LoadAndInstantiateOrReuseNewScreen(ResourceManager.Load(newScreen[0]) as GameObject);
		else
		{
			if (preloadedScreenHolder.transform.FindChild(newScreen[0]))
				(preloadedScreenHolder.transform.FindChild(newScreen[0]).GetComponent<F_Panel>()).PanelLoaded = true;
			activeScreen = StateList[newScreen[0]];
		}

		while (!activeScreen.PanelLoaded)
			yield return null;

		activeScreen.transform.position = Vector3.zero;

		UpdateUIConstants(ResourceManager.Load(newScreen[0]) as GameObject);

		activeScreen.Open();
		
		if (!activeScreen.isStatic)
			activeScreen.executeRingStack();
		
		foreach (var UIElement in activeScreen.crossSceneElements)
		{
			if (UIElement != null)
				UIElement.GetComponent<CrossSceneUI>().UIClose();
		}

		_EventManager.SendEvent("ScreenChanged", new EventParamsInfo());

		printAllActiveScreens();
		
		isScreenTransitionInProgress = false;
	}
	
	void UpdatePanelHistory(GameObject newScreenPrefab)
	{
		// Returns when the name is already on top, so one name is never pushed twice in a row.
		if (panelHistory.Count > 0)
		{
			string top = panelHistory.Peek();
			if (top == newScreenPrefab.name)
				return;
			// Leaving the boot screen pushes MAIN_MENU, which is null, beneath the new name: boot
			// then shop gives boot, null, shop from bottom to top.
			if (top == BOOT_SCREEN_NAME && newScreenPrefab.name != MAIN_MENU)
				panelHistory.Push(MAIN_MENU);
		}
		
		panelHistory.Push(newScreenPrefab.name);
	}

	/// <summary>
	/// Sets the layer on the object and on every descendant, depth first.
	/// </summary>
	public static void SetLayerRecursive(Transform transform, int layer)
	{
		transform.gameObject.layer = layer;
		
		foreach (Transform child in transform)
		{
			SetLayerRecursive(child, layer);
		}
	}
	
	void InstantiateNewActiveScreenPrefab(GameObject newScreenPrefab)
	{
		// NGUITools.AddChild instantiates the prefab as a child of this manager's object.
		GameObject instance = NGUITools.AddChild(gameObject, newScreenPrefab);
		
		activeScreen = instance.GetComponent<F_Panel>();
		
		// A prefab without an F_Panel is not registered, though LastScreen is still updated.
		if(activeScreen != null)
		{
			StateList.Add(newScreenPrefab.name, activeScreen);
		}
		
		LastScreen = newScreenPrefab;
	}
	
	/// <summary>
	/// Takes the current screen away: buffered, it stays loaded under preloadedScreenHolder but
	/// closed and marked not loaded, so switching back reuses it; otherwise every loaded screen is
	/// closed and destroyed.
	/// </summary>
	void UnloadOldScreen(bool bufferCurrentScreen)
	{
		if (bufferCurrentScreen)
		{
			activeScreen.PanelLoaded = false;
			activeScreen.transform.parent = preloadedScreenHolder.transform;
			activeScreen.Close();
		}
		else
		{
			// An empty exception list closes every loaded screen, not only the active one;
			// buffered screens survive because their PanelLoaded is false.
			CloseAllScreens(new string[0]);
		}
	}

	/// <summary>
	/// Makes the screen active: a copy already under preloadedScreenHolder is reused, otherwise the
	/// prefab is instantiated under this object. The screen is named after its prefab.
	/// </summary>
	void LoadAndInstantiateOrReuseNewScreen(GameObject newScreenPrefab)
	{
		// Transform.FindChild looks only among direct children, by name.
		Transform preloaded = preloadedScreenHolder.transform.FindChild(newScreenPrefab.name);
		if (preloaded)
		{
			activeScreen = preloaded.GetComponent<F_Panel>();
			activeScreen.PanelLoaded = true;
			// Dictionary.Add throws on a duplicate key; this method is reached only for names
			// StateList does not yet hold.
			StateList.Add(newScreenPrefab.name, activeScreen);
		}
		else
		{
			InstantiateNewActiveScreenPrefab(newScreenPrefab);
			// Renamed to the prefab name so that later name comparisons and child lookups match
			// the StateList key.
			activeScreen.name = newScreenPrefab.name;
		}
	}

	void printAllActiveScreens()
	{
		Debug.Log("Screens: " + string.Join(", ", StateList.Keys) + "; active: " + activeScreen.name);
	}
	
	public void DeactivatePopUp()
	{
		// An empty history only logs here; Stack.Pop then throws InvalidOperationException.
		if (popUpHistory.Count == 0)
			Debug.Log("EXPECTING: popupHistoryCount > 0");
		
		GameObject popptObj = popUpHistory.Pop();
		
		// Only popping the last popup deactivates its object; any other popped object is left
		// active.
		if (popUpHistory.Count < 1)
			NGUITools.SetActive(popptObj, false);
	}
	
	void UpdateUIConstants(GameObject newScreenPrefab)
	{
		// A screen whose prefab name matches an exception gets no UI constants, and constants
		// already created have their panels cleared.
		foreach (GameObject exception in UIConstantsExceptions)
		{
			if (exception.name == newScreenPrefab.name)
			{
				if (uiConstants)
					uiConstants.transform.FindChild("Panel").GetComponent<F_UISafeArea>().ClearPanels();
				return;
			}
		}
		
		if (uiConstants == null)
			uiConstants = ResourceManager.Instantiate("_UIconstants", uiCamera.transform.position, Quaternion.identity) as GameObject;
			
		uiConstants.transform.rotation = Quaternion.identity;
		// Translate adds to the current position, so each switch moves the constants along local z
		// by the new screen's bounds-centre z.
		uiConstants.transform.Translate(0f, 0f, activeScreen.bounds.center.z, Space.Self);
		
		uiConstants.transform.FindChild("Panel").GetComponent<F_UISafeArea>().TransferPanels();
	}
	
	void CloseAllScreens(string[] openingThese)
	{
		List<string> keys = new List<string>(StateList.Keys);
		
		foreach (string key in keys)
		{
			bool skipPanel = false;
			// openingThese names screens to keep, and a key equal to any of them is skipped.
			foreach (string exception in openingThese)
			{
				if (key == exception)
					skipPanel = true;
			}
			
			if (skipPanel)
				continue;
			
			F_Panel screen = StateList[key];
			
			// Only loaded screens are closed and unregistered; buffered ones stay in StateList.
			if (screen != null && screen.PanelLoaded)
			{
				StateList.Remove(key);
				screen.Close();
				NGUITools.DestroyImmediate(screen);
				
				// After each destroyed screen, every live MonoBehaviour that implements
				// ISelfControlledMonoBehaviour, HorizontalBar excepted, gets OnInvalidated.
				foreach (var script in FindObjectsOfType(typeof(MonoBehaviour))as MonoBehaviour[])
				{
					if (script is ISelfControlledMonoBehaviour && !(script is HorizontalBar))
					{
						ISelfControlledMonoBehaviour cmb = script as ISelfControlledMonoBehaviour;
						cmb.OnInvalidated();
					}
				}
				
				SafeToUnloadUnusedAssets = true;
			}
		}
	}
	
	/// <summary>
	/// Removes the screen's entry so the forced switch treats it as new; the current screen is
	/// closed rather than buffered.
	/// </summary>
	void OpenScreen(F_Panel toOpen)
	{
		LastScreen = StateList[toOpen.name].gameObject;
		StateList.Remove(toOpen.name);
		StartCoroutine(WaitThenSwitchScreen(toOpen.gameObject, true, false));
	}

	public void DebugImages()
	{
		// Toggles the "DebugUI" and "Images" children together; turning them on also removes one
		// image through TestImages.
		if (!NGUITools.GetActive(activeScreen.FindInChildren("DebugUI").gameObject))
		{
			NGUITools.SetActive(activeScreen.FindInChildren("DebugUI").gameObject, true);
			NGUITools.SetActive(activeScreen.FindInChildren("Images").gameObject, true);
			TestImages();
		}
		else
		{
			NGUITools.SetActive(activeScreen.FindInChildren("Images").gameObject, false);
			NGUITools.SetActive(activeScreen.FindInChildren("DebugUI").gameObject, false);
		}
	}

	private bool isScreenTransitionInProgress;
	public GameObject preloadedScreenHolder;

	/// <summary>
	/// Destroys one UISprite picked at random from under "Images", but only while that object is
	/// active.
	/// </summary>
	public void TestImages()
	{
		if (!NGUITools.GetActive(activeScreen.FindInChildren("Images").gameObject))
			return;
		
		System.Random rand = new System.Random();
		GameObject parent = activeScreen.FindInChildren("Images").gameObject;
		int index;
		
		UISprite[] images;
		images = parent.GetComponentsInChildren<UISprite>();
		index = rand.Next(images.Length);
		NGUITools.Destroy(images[index].gameObject);
	}
}
