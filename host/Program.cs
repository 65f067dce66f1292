using UnityEngine;

// Does Unity's part: creates GameManager's GameObject, tagged "GameController" as the scene holds
// it (the level's obstacles find the difficulty on it), which loads and then opens the title
// screen, runs frames to the frame limit (the first argument, 600 by default), and stops the
// program through Unity's application messages. Debug.Log prints each line.
public static class Program
{
	public static int Main(string[] args)
	{
		int maxFrames = args.Length > 0 ? int.Parse(args[0]) : 600;
		GameObject gameManager = new GameObject("GameManager");
		gameManager.tag = "GameController";
		gameManager.AddComponent<GameManager>();
		StandInLoop.RunFrames(maxFrames);
		StandInLoop.Pause(true);
		StandInLoop.Quit();
		return GameManager.Instance.IsLoaded ? 0 : 1;
	}
}
