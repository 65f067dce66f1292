// Stand-in for Unity's UnityEditor namespace: JumpVisualization.cs only imports it and uses nothing from it.
namespace UnityEditor
{
	// A namespace without types isn't written to an assembly, so this keeps `using UnityEditor;`
	// valid when the namespace is built as its own project.
	internal static class NamespaceMarker
	{
	}
}
