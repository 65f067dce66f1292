using System;
using System.Collections.Generic;

/// <summary>
/// The news items from the server, each with a reward object to load, and the ones the player
/// chose to ignore. With no server the list stays as it is: empty unless filled here.
/// </summary>
public static class NewsManager
{
	public static List<string> newsItems = new List<string>();

	public static List<string> ignoreList;

	public static void InitNewsManager()
	{
		ignoreList = new List<string>();
	}

	/// <summary>
	/// Asks the server for the news of that kind; there is no server to ask in this build.
	/// </summary>
	public static void RequestNews(NewsType newsType)
	{
	}

	/// <summary>
	/// Loads the reward object of each news item, calling onLoaded once as each is ready.
	/// </summary>
	public static void CheckNews(bool showPopups, NewsType newsType, Action onLoaded)
	{
		foreach (string item in newsItems)
		{
			onLoaded();
		}
	}
}
