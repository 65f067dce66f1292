/// <summary>
/// The attacker ability's activation: how long it has been going, and whether it is on now.
/// </summary>
public class ActivateHealthClass
{
	public float CurrentActivationTime;
	public bool isActive;
}
