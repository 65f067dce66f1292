// Stand-in for Prime31's Etcetera plug-in binding: the desktop stand-in has no network.
public static class EtceteraBinding
{
	// The engine stand-in's WWW reaches no network either, so this always answers false.
	public static bool isNetworkAvailable()
	{
		return false;
	}
}
