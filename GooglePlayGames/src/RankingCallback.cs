using System;
using com.shephertz.app42.paas.sdk.csharp;

/// <summary>
/// Receives the score lookups that the ranking callbacks send for each ranked row; the rows are
/// delivered without waiting for them, so the answers are dropped.
/// </summary>
public class RankingCallback : App42CallBack
{
	private static RankingCallback instance = new RankingCallback();

	public static RankingCallback getInstance()
	{
		return instance;
	}

	public void OnSuccess(object response)
	{
	}

	public void OnException(Exception e)
	{
	}
}
