// Stand-in for the Full Inspector plug-in's namespace: LocalizationStringTable.cs only imports it and uses nothing from it.
namespace FullInspector
{
	// A namespace without types isn't written to an assembly, so this keeps `using FullInspector;`
	// valid when the namespace is built as its own project.
	internal static class NamespaceMarker
	{
	}
}
