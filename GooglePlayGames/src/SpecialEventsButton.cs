using UnityEngine;
using System.Collections.Generic;

class SpecialEventsButton : BaseMonoBehaviour, F_EventListener
{
    [SerializeField]
    F_Button button;
    [SerializeField]
    ButtonStateDecorator eventButtonDeco;
    [SerializeField]
    GameObject noWifiBlocker;
    [SerializeField]
    GameObject levelBlocker;
    [SerializeField]
    TextMeshPlus levelText;
    [SerializeField]
    F_Button levelButton;
    protected override void Awake() {
        base.Awake();
        
        // Enter/exit events are hooked once. Level-ups are tracked until the object is destroyed.
        FirstTimeListenForEvents(OnEnterEvents, OnExitEvents);
        ListenFor(EarnEvent.LEVELUP, OnLevelChanged);
        SetupButton();
        levelButton.AddDelegate(OnLevelLockClicked);
    }
    
    void OnDestroy() {
        RemoveListener(EarnEvent.LEVELUP, OnLevelChanged);
    }
    
    void SetupButton() {
        if(button != null) {
            button.AddDelegate(ButtonClicked);
        }
    }
    
    void ButtonClicked(F_Button button)
    {
        var popup = F_PanelManager.Instance.ActivePopup;
        // Opens the daily events popup and preselects the "in_progress" tab once the popup has
        // been added.
        popup.AddToStateContext(new CustomPopupDisplayer(typeof(DailyEventsPopup), popup.transform.parent, false, (epi) =>
        {
            var displayer = (epi as PopupManager.PopupAddEvent).displayer;
            CustomPopupDisplayer customPopup = displayer as CustomPopupDisplayer;
            var eventsPopUp = customPopup.popup as DailyEventsPopup;
            eventsPopUp.StartCoroutine(eventsPopUp.PopulateTabs(new Dictionary<string, string>() { { AutoTabSelection.KEY, "in_progress" } }));
        }));
    }
    
    void OnEnterEvents(EventParamsInfo epi)
    {

		var allEvents = SingletonManager<EventsManager>.instance.board;
        // At least one board entry hides the no-wifi blocker and leaves the level blocker as it
        // is. Otherwise the no-wifi blocker shows and the level blocker hides.
        if(allEvents != null && allEvents.Count > 0)
        {
            noWifiBlocker.SetActive(false);
            return;
        }
        
        noWifiBlocker.SetActive(true);
        levelBlocker.SetActive(false);    
    }

    /// <summary>
    /// Back from the events, the button shows plainly again.
    /// </summary>
    void OnExitEvents(EventParamsInfo epi)
    {
        eventButtonDeco.SetState(BaseDecorator.DecoratorStateNames.STANDARD);
        noWifiBlocker.SetActive(false);
        levelBlocker.SetActive(false);
    }

    /// <summary>
    /// Listens for the events screen being entered and left, for the button's whole life.
    /// </summary>
    void FirstTimeListenForEvents(System.Action<EventParamsInfo> onEnter, System.Action<EventParamsInfo> onExit)
    {
        ListenFor(EventsGOPopup.ENTERING_EVENTS, onEnter);
        ListenFor(EventsGOPopup.EXITING_EVENTS, onExit);
    }
    
    void OnLevelChanged(EventParamsInfo epi)
    {
		if(F_PanelManager.Instance.ActivePopup != null) {
			OnEnterEvents(epi);
		}
	}
    /// <summary>
    /// The locked button tells the player what the level blocker says: the level the events open
    /// at.
    /// </summary>
    void OnLevelLockClicked(F_Button button)
    {
        GuiManager.OpenPopUp(typeof(PopUpGO_SimpleOk), false, levelText.text, levelText.text);
    }
}
