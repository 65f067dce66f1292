// Stand-in for GameAnalytics' GA entry point: the calls record nothing.
public static class GA
{
	public static class API
	{
		public static class Views
		{
			public static void SendView(string view)
			{
			}
		}

		public static class AttributionData
		{
			public static void Submit(string eventName, string source, string details, int value)
			{
			}
		}
	}
}
