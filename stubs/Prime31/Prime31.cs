// Stand-in for the Prime31 namespace: seven game files import it and use nothing from it.
namespace Prime31
{
	// A namespace without types isn't written to an assembly, so this keeps `using Prime31;` valid.
	internal static class NamespaceMarker
	{
	}
}
