// Stand-in for the Skynest SDK's sign-in: not signed in, and a login attempt fails, as the service is not available.
using System;

public class SkynestIdentity
{
	public enum ErrorCode
	{
		ServiceUnavailable
	}

	public static event Action LoginSuccess;
	public static event Action<ErrorCode, string> LoginError;

	private static readonly SkynestIdentity instance = new SkynestIdentity();

	public static SkynestIdentity Instance
	{
		get { return instance; }
	}

	public static void Init()
	{
	}

	public bool IsLoggedIn()
	{
		return false;
	}

	// Answers at once through LoginError: there is no account service to sign in to.
	public void Login()
	{
		if (LoginError != null)
			LoginError(ErrorCode.ServiceUnavailable, "Skynest sign-in is not available");
	}
}
