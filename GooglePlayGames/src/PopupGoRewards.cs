/// <summary>
/// The rewards popup, opened with the kind of rewards to show (RewardsConstants).
/// </summary>
public class PopupGoRewards : PopUpGOAbstract
{
}
