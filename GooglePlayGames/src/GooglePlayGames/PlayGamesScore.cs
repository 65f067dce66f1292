/*
 * Holds a leaderboard id and score value as get-set properties; ReportScore hands them to
 * PlayGamesPlatform.Instance.ReportScore as value, then id, then callback.
 */
using System;
using GooglePlayGames.OurUtils;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
    public class PlayGamesScore : IScore {
        private string mLbId;
        private long mValue;

        public void ReportScore(Action<bool> callback) {
            PlayGamesPlatform.Instance.ReportScore(mValue, mLbId, callback);
        }

        public string leaderboardID {
            get {
                return mLbId;
            }
            set {
                mLbId = value;
            }
        }

        public long value {
            get {
                return mValue;
            }
            set {
                mValue = value;
            }
        }
    }
}
