using UnityEngine;

// This script is used for loading the correct
// asset into the attack card based on the element
// of the attack
public class AttackFiller : MonoBehaviour
{
    /// <summary>
    /// One card object per element, each assigned in the inspector.
    /// </summary>
    [SerializeField]
    private GameObject earthCard;
    [SerializeField]
    private GameObject electricCard;
    [SerializeField]
    private GameObject fireCard;
    [SerializeField]
    private GameObject techCard;
    [SerializeField]
    private GameObject waterCard;
    [SerializeField]
    private GameObject windCard;
    [SerializeField]
    private GameObject deathCard;


    [SerializeField]
    private GameObject defaultCard;

    private void Start()
    {
    }


    protected void DeactivateCards()
    {
    }

    protected void ActivateCurrectCard()
    {

    }
}
