using UnityEngine;

/// <summary>
/// Tutorial obstacle, script creates new tutorial
/// ai and allows them to be referenced by the tutorial
/// system.
/// </summary>
public class TutorialObstacle : MonoBehaviour
{
    public Tutorial.TutorialStage destroyStage;

    void Awake()
    {
        // Finds the object by name. If Tutorial.CreateTutorialAI has not run before this Awake,
        // the obstacle is never registered and only a log line is written.
        GameObject tutorialAI = GameObject.Find("TutorialAI");
        if (tutorialAI)
        {
            TutorialAIControl aiControl = tutorialAI.GetComponent<TutorialAIControl>();
            aiControl.AddObstacle(gameObject, destroyStage);
            Debug.Log("TutorialAI created! ");
        }
        else
        {
            Debug.Log("TutorialAI not created! ");
        }
    }
}
