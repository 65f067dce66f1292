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

    /// <summary>
    /// Takes the energy from the save; a save with no cap yet gets the run mode's and starts full.
    /// </summary>
    public void Initialize(TimeSpan EnergyRefillTime, int EnergyPerCycle)
    {
        energyRefillTime = EnergyRefillTime;
        this.EnergyRefillTime = EnergyRefillTime;
        energyRefillAmount = EnergyPerCycle;

        PlayerInfo player = PlayerInfo.Instance;
        CurrentEnergy = player.currentEnergy;
        MaxEnergy = player.maxEnergy;
        HasInfiniteEnergy = player.hasInfiniteEnergy;
        LastRefillTime = DateTimeOffset.FromUnixTimeSeconds(PersistentDataManager.settings.lastRefillTime).LocalDateTime;
        isInitialized = true;

        if (MaxEnergy == 0)
        {
            SetMaxEnergy(RunMode.Instance.GetCurrentRunSetting(RunModeConstants.MAX_CHARGE), true);
        }
        SendEnergyChangedEvent(CurrentEnergy, 0);
    }

    /// <summary>
    /// Gives a cycle's energy for each refill time passed since the last refill, up to the cap.
    /// </summary>
    void Update()
    {
        if (!isInitialized || HasInfiniteEnergy)
        {
            return;
        }
        DateTime now = DateTime.Now;
        if (CurrentEnergy >= MaxEnergy)
        {
            LastRefillTime = now;
            return;
        }
        long cycles = (now - LastRefillTime).Ticks / energyRefillTime.Ticks;
        if (cycles > 0)
        {
            LastRefillTime += TimeSpan.FromTicks(energyRefillTime.Ticks * cycles);
            PersistentDataManager.settings.lastRefillTime = new DateTimeOffset(LastRefillTime).ToUnixTimeSeconds();
            GiveEnergy((int)cycles * energyRefillAmount, false);
        }
    }

    public void SetMaxEnergy(int newCap, bool fillToNewMax = false)
    {
        MaxEnergy = newCap;
        PlayerInfo.Instance.maxEnergy = newCap;
        if (fillToNewMax)
        {
            RefillEnergy();
        }
    }

    /// <summary>
    /// Adds energy (a negative amount spends it); without overflow it stops at the cap.
    /// </summary>
    public void GiveEnergy(int amount, bool overflow = true)
    {
        int before = CurrentEnergy;
        CurrentEnergy = overflow ? CurrentEnergy + amount : Math.Min(CurrentEnergy + amount, Math.Max(MaxEnergy, CurrentEnergy));
        PlayerInfo.Instance.currentEnergy = CurrentEnergy;
        SendEnergyChangedEvent(CurrentEnergy, CurrentEnergy - before);
    }

    public void RefillEnergy()
    {
        LastRefillTime = DateTime.Now;
        GiveEnergy(MaxEnergy - CurrentEnergy, false);
    }

    private void SendEnergyChangedEvent(int currentEnergy, int deltaEnergy)
    {
        F_Event.DispatchEvent(ENERGY_CHANGED, new EventParamsInfo(deltaEnergy).Add(DataManager.ENERGY_CHANGED_CALLER_KEY, currentEnergy));
        if (deltaEnergy < 0)
        {
            F_Event.DispatchEvent(ENERGY_SHOW_LOSS, new EventParamsInfo(deltaEnergy));
        }
    }

    /// <summary>
    /// Unity calls this with true when the app goes to the background and with false when it
    /// returns.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        // Going to the background keeps the energy and the refill time in the save; coming back,
        // Update gives what the time away refilled.
        if (paused && isInitialized)
        {
            PersistentDataManager.settings.lastRefillTime = new DateTimeOffset(LastRefillTime).ToUnixTimeSeconds();
            PersistentDataManager.Save();
        }
    }
}
