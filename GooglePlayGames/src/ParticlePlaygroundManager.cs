using UnityEngine;

public class ParticlePlaygroundManager : SingletonManager<ParticlePlaygroundManager>
{
    /// <summary>
    /// Element names compared as plain strings, so spelling and case must match exactly.
    /// </summary>
    private const string CRYSTAL_EARTH = "Earth";
    private const string CRYSTAL_ELECTRIC = "Electric";
    private const string CRYSTAL_FIRE = "Fire";
    private const string CRYSTAL_WIND = "Wind";
    private const string CRYSTAL_WATER = "Water";
    private const string CRYSTAL_DEATH = "Death";
    private const string CRYSTAL_TECH = "Tech";

    /// <summary>
    /// Static, so one value is shared by every instance and outlives scene reloads.
    /// </summary>
    private static string staticElement;
    public GameObject AIrider;

    public ParticlePlaygroundManager()
    {
    }

    void Start()
    {
        if (staticElement == null)
            staticElement = CRYSTAL_EARTH;
        ShowElement();
    }

    /// <summary>
    /// Of the children, one a crystal element, only the one of the chosen element is shown.
    /// </summary>
    private void ShowElement()
    {
        foreach (Transform child in transform)
            child.gameObject.SetActive(child.name == staticElement);
    }

    void Update()
    {
        // The crystals' particles go with the AI rider.
        if (AIrider != null)
            transform.position = AIrider.transform.position;
    }

    void OnGUI()
    {
        // A button an element, to try each one.
        string[] elements = { CRYSTAL_EARTH, CRYSTAL_ELECTRIC, CRYSTAL_FIRE, CRYSTAL_WIND, CRYSTAL_WATER, CRYSTAL_DEATH, CRYSTAL_TECH };
        for (int i = 0; i < elements.Length; i++)
        {
            if (GUI.Button(new Rect(10, 10 + 40 * i, 120, 30), elements[i]))
            {
                staticElement = elements[i];
                ShowElement();
            }
        }
    }
}
