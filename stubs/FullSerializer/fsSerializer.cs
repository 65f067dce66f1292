// Stand-in for FullSerializer's fsSerializer: the game only imports the namespace and calls nothing in it.
namespace FullSerializer
{
	public class fsSerializer
	{
	}
}
