using UnityEngine;

public class RateAppTest : BaseMonoBehaviour
{
    /// <summary>
    /// Unity builds MonoBehaviours itself, so setup belongs in Start.
    /// </summary>
    public RateAppTest()
    {
    }

    void Start()
    {
        // The rating prompt opens the rate-the-app window, as the race summary does after a run.
        F_Event.RegisterEventListener(LevelController.APP_RATING_PROMPT, delegate(EventParamsInfo epi)
        {
            GuiManager.OpenPopUp(typeof(PopUpGO_RateUs), false);
        });
    }

    void OnGUI()
    {
        if (GUI.Button(new Rect(10, 10, 150, 50), "Rate app"))
        {
            F_Event.DispatchEvent(LevelController.APP_RATING_PROMPT);
        }
    }
}
