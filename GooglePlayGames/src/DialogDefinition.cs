/// <summary>
/// Holds one dialog's settings as DialogManager parses them from JSON, including its slot and its
/// optional expiry by seconds, event or stat. ResetCooldown stamps the last-fired time with the
/// current game time.
/// </summary>
public class DialogDefinition
{
    public string id;
    public DialogSlot slot;
    public string primaryCharacter;
    public string secondaryCharacter;
    public double cooldown;
    public string loc;
    public string dialogToFire;
    public float? expireSeconds;
    public string expireEvent;
    public string expireStat;
    public string expireStatPara;
    public float expireStatValue;
    public bool pauseGame;
    public bool repeatable;
    public bool isComplete;

    protected System.DateTime lastFiredTime;

    public void ResetCooldown()
    {
        lastFiredTime = GameRunner.Self.GameTime;
    }
}
