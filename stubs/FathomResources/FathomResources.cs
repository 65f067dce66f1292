// Stand-in for the com.fathomvp.resources namespace: three game files import it and use nothing from it.
namespace com.fathomvp.resources
{
	// A namespace without types isn't written to an assembly, so this keeps
	// `using com.fathomvp.resources;` valid when the namespace is built as its own project.
	internal static class NamespaceMarker
	{
	}
}
