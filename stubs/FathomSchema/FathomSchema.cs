// Stand-in for the FathomSchema namespace: eleven game files import it and use nothing from it.
namespace FathomSchema
{
	// A namespace without types isn't written to an assembly, so this keeps
	// `using FathomSchema;` valid when the namespace is built as its own project.
	internal static class NamespaceMarker
	{
	}
}
