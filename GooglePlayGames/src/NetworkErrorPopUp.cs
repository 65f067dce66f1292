/// <summary>
/// The pop-up telling the player a network request failed; ERROR_TYPE names the parameter that
/// carries the ErrorType.
/// </summary>
public class NetworkErrorPopUp : PopUpGOAbstract
{
	public const string ERROR_TYPE = "errorType";
}
