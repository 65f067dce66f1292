/// <summary>
/// Why a network request failed.
/// </summary>
public enum ErrorType
{
	NO_INTERNET_CONNECTION
}
