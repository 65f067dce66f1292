// Stand-in for Soomla's Soomla.Profile namespace: two game files import it and use nothing from it.
namespace Soomla.Profile
{
	// A namespace without types isn't written to an assembly, so this keeps `using Soomla.Profile;` valid.
	internal static class NamespaceMarker
	{
	}
}
