// Stand-in for the Facebook SDK's Facebook namespace: the request, init and hide callbacks and the HTTP method.
namespace Facebook
{
	public delegate void FacebookDelegate(FBResult result);

	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isUnityShown);

	public enum HttpMethod
	{
		GET,
		POST
	}
}
