/// <summary>
/// The race's power-ups: the warthog boost's strength, and the in-app purchase a death cancels.
/// No purchase is ever in progress in this build, so there is nothing to cancel.
/// </summary>
public class PowerupLogic
{
	public static readonly PowerupLogic Instance = new PowerupLogic();

	public float warthogBoostValue = 1f;

	public void CancelIAP()
	{
	}
}
