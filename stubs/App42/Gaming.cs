// Stand-in for the App42 (ShepHertz) SDK's gaming namespace: RacerInfo.cs imports it and uses nothing from it.
namespace com.shephertz.app42.paas.sdk.csharp.gaming
{
	// A namespace without types isn't written to an assembly, so this keeps the using line valid.
	internal static class NamespaceMarker
	{
	}
}
