/*
 * Keeps a player's display name and id in private fields set by the internal constructor.
 */
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Player
    {
        private string mDisplayName;
        private string mPlayerId;

        internal Player(string displayName, string playerId)
        {
            mDisplayName = displayName;
            mPlayerId = playerId;
        }
    }
}
