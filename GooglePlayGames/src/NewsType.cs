/// <summary>
/// The kinds of news the news manager asks the server for.
/// </summary>
public enum NewsType
{
	EVENT_NEWS
}
