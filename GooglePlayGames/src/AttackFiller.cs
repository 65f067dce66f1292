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
        DeactivateCards();
        ActivateCurrectCard();
    }


    protected void DeactivateCards()
    {
        foreach (GameObject card in new GameObject[] { earthCard, electricCard, fireCard, techCard, waterCard, windCard, deathCard, defaultCard })
        {
            if (card != null)
                card.SetActive(false);
        }
    }

    /// <summary>
    /// The card of the element of the rider's first usable ability, or the default one.
    /// </summary>
    protected void ActivateCurrectCard()
    {
        GameObject card;
        switch (SingletonManager<InGameInventory>.instance.GetFirstUsableAbilityName())
        {
            case Ability.Earth:         card = earthCard;       break;
            case Ability.Electricity:   card = electricCard;    break;
            case Ability.Tech:          card = techCard;        break;
            case Ability.Water:         card = waterCard;       break;
            case Ability.Wind:          card = windCard;        break;
            case Ability.Death:         card = deathCard;       break;
            default:                    card = defaultCard;     break;
        }
        if (card != null)
            card.SetActive(true);
    }
}
