/*
 * Empty IUserProfile base whose internal constructor limits creation to this assembly.
 */
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
    public class PlayGamesUserProfile : IUserProfile {
        internal PlayGamesUserProfile() {
        }
    }
}
