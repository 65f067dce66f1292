/*
 * Stores a match participant's name, id, status, player and room connection privately, filled only
 * by the internal constructor, and orders participants through IComparable.
 */
using System;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Participant : IComparable<Participant>
    {
        public enum ParticipantStatus
        {
            NotInvitedYet = 0,
            Invited = 1,
            Joined = 2,
            Declined = 3,
            Left = 4,
            Finished = 5,
            Unresponsive = 6,
            Unknown = 7,
        }

        private string mDisplayName;
        private string mParticipantId;
        private ParticipantStatus mStatus;
        private Player mPlayer;
        private bool mIsConnectedToRoom;

        internal Participant(string displayName, string participantId, ParticipantStatus status, Player player, bool connectedToRoom)
        {
            mDisplayName = displayName;
            mParticipantId = participantId;
            mStatus = status;
            mPlayer = player;
            mIsConnectedToRoom = connectedToRoom;
        }

        /// <summary>
        /// Participants sort by their participant id.
        /// </summary>
        public int CompareTo(Participant other)
        {
            // Uses the culture-sensitive string.CompareTo; a null other throws, a null id on this
            // side throws, and a null id on the other side sorts first.
            return mParticipantId.CompareTo(other.mParticipantId);
        }
    }
}
