using System;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
    /// <summary>
    /// The one platform the adapters report to; every call goes to the client that
    /// PlayGamesClientFactory gives for this platform.
    /// </summary>
    public class PlayGamesPlatform {
        private static PlayGamesPlatform sInstance = null;
        private IPlayGamesClient mClient = PlayGamesClientFactory.GetPlatformPlayGamesClient();
        private PlayGamesLocalUser mLocalUser = null;

        public static PlayGamesPlatform Instance {
            get {
                if (sInstance == null) {
                    sInstance = new PlayGamesPlatform();
                }
                return sInstance;
            }
        }

        /// <summary>
        /// The player on this device, made once; signing in through it goes to this platform.
        /// </summary>
        public ILocalUser localUser {
            get {
                if (mLocalUser == null) {
                    mLocalUser = new PlayGamesLocalUser(this);
                }
                return mLocalUser;
            }
        }

        /// <summary>
        /// A new achievement to give an id and a percentage, then report.
        /// </summary>
        public IAchievement CreateAchievement() {
            return new PlayGamesAchievement();
        }

        public void Authenticate(Action<bool> callback) {
            Authenticate(callback, false);
        }

        public void Authenticate(Action<bool> callback, bool silent) {
            mClient.Authenticate(callback, silent);
        }

        public void ReportScore(long score, string board, Action<bool> callback) {
            mClient.SubmitScore(board, score, callback);
        }

        /// <summary>
        /// 100 percent or more unlocks the achievement; less only reveals it.
        /// </summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
            if (progress >= 100) {
                mClient.UnlockAchievement(achievementID, callback);
            } else {
                mClient.RevealAchievement(achievementID, callback);
            }
        }
    }
}
