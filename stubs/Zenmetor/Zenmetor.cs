// Stand-in for the Zenmetor.Localization namespace: eight game files import it and use nothing from it.
namespace Zenmetor.Localization
{
	// A namespace without types isn't written to an assembly, so this keeps
	// `using Zenmetor.Localization;` valid when the namespace is built as its own project.
	internal static class NamespaceMarker
	{
	}
}
