/*
 * Local user that forwards both Authenticate overloads to the PlayGamesPlatform given at
 * construction; LoadFriends loads nothing and reports false to a non-null callback.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.OurUtils;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
    public class PlayGamesLocalUser : PlayGamesUserProfile, IUserProfile, ILocalUser {
        private PlayGamesPlatform mPlatform;

        internal PlayGamesLocalUser(PlayGamesPlatform plaf) {
            mPlatform = plaf;
        }

        /// <summary>
        /// Calls the platform's one-argument Authenticate, leaving the silent choice to it.
        /// </summary>
        public void Authenticate(Action<bool> callback) {
            mPlatform.Authenticate(callback);
        }

        public void Authenticate(Action<bool> callback, bool silent) {
            mPlatform.Authenticate(callback, silent);
        }

        public void LoadFriends(Action<bool> callback) {
            if (callback != null) {
                callback(false);
            }
        }
    }
}
