// Stand-in for the Facebook SDK's Facebook namespace: the request callback and the HTTP method.
namespace Facebook
{
	public delegate void FacebookDelegate(FBResult result);

	public enum HttpMethod
	{
		GET,
		POST
	}
}
