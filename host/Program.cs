using UnityEngine;

// Does Unity's part: creates GameManager's GameObject and runs frames until loading has finished
// or the frame limit (the first argument, 600 by default) is reached. Debug.Log prints each line.
public static class Program
{
	public static int Main(string[] args)
	{
		int maxFrames = args.Length > 0 ? int.Parse(args[0]) : 600;
		new GameObject("GameManager").AddComponent<GameManager>();
		StandInLoop.RunUntil(() => GameManager.Instance.IsLoaded, maxFrames);
		return 0;
	}
}
