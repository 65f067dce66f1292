using UnityEngine;

///<summary>
/// Attach to the GameObject that hold all your other analytics related managers
/// Ensure that this gets destroyed when it is no longer needed.
///</summary>
public class F_Analytics : MonoBehaviour, F_EventListener {
	public F_Analytics () {}

    /// <summary>
    /// init runs from Awake, so subclasses set up by overriding init.
    /// </summary>
    void Awake()
    {
        init();
    }

    /// <summary>
    /// Computed once, when the type is first used.
    /// </summary>
    public static int EV_ANALYTICS = Utils.GenerateCode("F_Analytics");

    /// <summary>
    /// Registering on enable and removing on disable means a disabled component receives no
    /// analytics events.
    /// </summary>
    void OnEnable()
	{
        FathomEventManager.AddEventListener(EV_ANALYTICS, this);
    }
	
	protected virtual void init() {
		
	}
	
	void OnDisable()
	{
        FathomEventManager.RemoveEventListener(EV_ANALYTICS, this);
	}
}
