using UnityEngine;

// Does Unity's part: creates GameManager's GameObject, runs frames until loading has finished or
// the frame limit (the first argument, 600 by default) is reached, then starts the race and runs
// it for the rest of the limit. Debug.Log prints each line.
public static class Program
{
	public static int Main(string[] args)
	{
		int maxFrames = args.Length > 0 ? int.Parse(args[0]) : 600;
		new GameObject("GameManager").AddComponent<GameManager>();
		if (StandInLoop.RunUntil(() => GameManager.Instance.IsLoaded, maxFrames))
		{
			GameManager.Instance.StartRace();
			StandInLoop.RunFrames(maxFrames - Time.frameCount);
		}
		return 0;
	}
}
