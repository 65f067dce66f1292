/*
 * Holds an invitation's type, id, inviter and variant in private fields set only by the internal
 * constructor; this class exposes no getter for them.
 */
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
        public enum InvType
        {
            RealTime = 0,
            TurnBased = 1,
            Unknown = 2,
        }

        private InvType mInvitationType;
        private string mInvitationId;
        private Participant mInviter;
        private int mVariant;

        internal Invitation(InvType invType, string invId, Participant inviter, int variant)
        {
            mInvitationType = invType;
            mInvitationId = invId;
            mInviter = inviter;
            mVariant = variant;
        }
    }
}
