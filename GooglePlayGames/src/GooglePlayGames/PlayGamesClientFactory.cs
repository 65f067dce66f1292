using GooglePlayGames.BasicApi;

namespace GooglePlayGames {
    /// <summary>
    /// Internal; nothing outside this assembly can use it. No platform client is built in, so
    /// every platform gets the DummyClient.
    /// </summary>
    internal class PlayGamesClientFactory {
        internal static IPlayGamesClient GetPlatformPlayGamesClient() {
            return new DummyClient();
        }
    }
}
