using System;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi {
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);

    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);

    /// <summary>
    /// What PlayGamesPlatform asks of a client; DummyClient answers every call with failure.
    /// </summary>
    public interface IPlayGamesClient {
        void Authenticate(Action<bool> callback, bool silent);

        void UnlockAchievement(string achId, Action<bool> callback);

        void RevealAchievement(string achId, Action<bool> callback);

        void SubmitScore(string lbId, long score, Action<bool> callback);
    }
}
