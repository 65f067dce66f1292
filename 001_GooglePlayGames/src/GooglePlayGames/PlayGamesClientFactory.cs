namespace GooglePlayGames {
    /// <summary>
    /// Internal and empty; nothing outside this assembly can use it.
    /// </summary>
    internal class PlayGamesClientFactory {
    }
}
