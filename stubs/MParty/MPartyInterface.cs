// Stand-in for the MParty SDK's entry point: the one MParty instance.
public static class MPartyInterface
{
	public static readonly MParty MPartyInstance = new MParty();
}
