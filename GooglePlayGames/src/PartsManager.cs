/// <summary>
/// Character parts: told when a purchase is about to grant rider parts.
/// </summary>
public class PartsManager : SingletonManager<PartsManager>
{
	/// <summary>
	/// The parts themselves are added to the player by the granting code; nothing here shows them
	/// in this build.
	/// </summary>
	public void OnWillGetRewardPart(IAPGrantedEvent grantedEvent)
	{
	}
}
