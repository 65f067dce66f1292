/// <summary>
/// The black screen faded over the menus between screens. Nothing is drawn in this build, so a
/// fade is over as soon as it starts.
/// </summary>
public class TransitionScreenGO
{
	public static readonly TransitionScreenGO Instance = new TransitionScreenGO();

	public bool IsTransitioning()
	{
		return false;
	}

	public void FadeToBlack()
	{
	}

	public void FadeInFromBlack()
	{
	}
}
