using System;
using UnityEngine;

public class EnergyManager : SingletonManager<EnergyManager>
{
    public const string ENERGY_CHANGED = "eventEnergyChanged";
    public const string ENERGY_SHOW_LOSS = "energyShowLoss";

    protected bool isInitialized;
    protected int energyRefillAmount;
    protected TimeSpan energyRefillTime;

    /// <summary>
    /// Setters are protected, so only this class and its subclasses change the energy state.
    /// </summary>
    public TimeSpan EnergyRefillTime { get; protected set; }

    public int CurrentEnergy { get; protected set; }

    public int MaxEnergy { get; protected set; }

    public bool HasInfiniteEnergy { get; protected set; }

    public DateTime LastRefillTime { get; protected set; }

    public void Initialize(TimeSpan EnergyRefillTime, int EnergyPerCycle)
    {
    }

    void Update()
    {
    }

    public void SetMaxEnergy(int newCap, bool fillToNewMax = false)
    {
    }

    public void GiveEnergy(int amount, bool overflow = true)
    {
    }

    public void RefillEnergy()
    {
    }

    private void SendEnergyChangedEvent(int currentEnergy, int deltaEnergy)
    {
    }

    /// <summary>
    /// Unity calls this with true when the app goes to the background and with false when it
    /// returns.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
    }
}
