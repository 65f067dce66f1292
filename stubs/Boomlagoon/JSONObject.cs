// Stand-in for Boomlagoon.JSON's JSONObject: the game only imports the namespace and calls nothing in it.
namespace Boomlagoon.JSON
{
	public class JSONObject
	{
	}
}
