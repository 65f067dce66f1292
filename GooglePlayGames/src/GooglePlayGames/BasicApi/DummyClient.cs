/*
 * Stands in for a Play Games client: every IPlayGamesClient call only logs a line through
 * Logger.d, which prints only while Logger's debug logging is on, and does no other work. Calls
 * that take an Action<bool> report false to it when one is given, so callers see each sign-in,
 * achievement or score request as failed. The state, encrypter and invitation calls never call
 * their listener or delegate.
 */
using GooglePlayGames.OurUtils;
using GooglePlayGames.BasicApi.Multiplayer;
using System;

namespace GooglePlayGames.BasicApi {
    public class DummyClient : IPlayGamesClient {
        /// <summary>
        /// Authentication reports false whether or not silent is set.
        /// </summary>
        public void Authenticate(Action<bool> callback, bool silent) {
            Logger.d("Received method call on DummyClient - using stub implementation.");
            // A null callback is skipped rather than invoked.
            if (callback != null) {
                callback(false);
            }
        }

        public void SignOut() {
            Logger.d("Received method call on DummyClient - using stub implementation.");
        }

        public void UnlockAchievement(string achId, Action<bool> callback) {
            Logger.d("Received method call on DummyClient - using stub implementation.");
            if (callback != null) {
                callback(false);
            }
        }

        public void RevealAchievement(string achId, Action<bool> callback) {
            Logger.d("Received method call on DummyClient - using stub implementation.");
            if (callback != null) {
                callback(false);
            }
        }

        public void IncrementAchievement(string achId, int steps, Action<bool> callback) {
            Logger.d("Received method call on DummyClient - using stub implementation.");
            if (callback != null) {
                callback(false);
            }
        }

        public void ShowAchievementsUI() {
            Logger.d("Received method call on DummyClient - using stub implementation.");
        }

        public void ShowLeaderboardUI(string lbId) {
            Logger.d("Received method call on DummyClient - using stub implementation.");
        }

        public void SubmitScore(string lbId, long score, Action<bool> callback) {
            Logger.d("Received method call on DummyClient - using stub implementation.");
            if (callback != null) {
                callback(false);
            }
        }

        /// <summary>
        /// The listener is never called, so a caller waiting on it for loaded data gets no reply.
        /// </summary>
        public void LoadState(int slot, OnStateLoadedListener listener) {
            Logger.d("Received method call on DummyClient - using stub implementation.");
        }

        public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener) {
            Logger.d("Received method call on DummyClient - using stub implementation.");
        }

        public void SetCloudCacheEncrypter(BufferEncrypter encrypter) {
            Logger.d("Received method call on DummyClient - using stub implementation.");
        }

        /// <summary>
        /// The delegate is neither stored nor called, so no invitation ever reaches it.
        /// </summary>
        public void RegisterInvitationDelegate(InvitationReceivedDelegate deleg) {
            Logger.d("Received method call on DummyClient - using stub implementation.");
        }
    }
}
