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
    }

    void Update()
    {
    }

    void OnGUI()
    {
    }
}
