using System.Collections;

/// <summary>
/// Runs coroutines for code that is no script, on the coroutine scheduler.
/// </summary>
public static class F_Coroutine
{
	public static void Start(IEnumerator routine)
	{
		CoroutineScheduler.Instance.StartCoroutine(routine);
	}
}
