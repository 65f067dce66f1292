/*
 * Holds an achievement id and completion percentage as plain get-set properties; ReportProgress
 * passes both, with the callback, to PlayGamesPlatform.Instance.ReportProgress.
 */
using System;
using GooglePlayGames.OurUtils;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
    public class PlayGamesAchievement : IAchievement {
        private string mId;
        private double mPercentComplete;

        /// <summary>
        /// Internal, so only this assembly creates instances; id starts null and percentCompleted
        /// 0.
        /// </summary>
        internal PlayGamesAchievement() {
        }

        public void ReportProgress(Action<bool> callback) {
            PlayGamesPlatform.Instance.ReportProgress(mId, mPercentComplete, callback);
        }

        public string id {
            get {
                return mId;
            }
            set {
                mId = value;
            }
        }

        public double percentCompleted {
            get {
                return mPercentComplete;
            }
            set {
                mPercentComplete = value;
            }
        }
    }
}
