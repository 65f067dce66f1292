// Stand-in for Unity's UnityEngine.SocialPlatforms interfaces that the Play Games adapters implement.
using System;

namespace UnityEngine.SocialPlatforms
{
	/// <summary>
	/// Empty here, unlike Unity's IUserProfile, which declares userName, id, isFriend, state and
	/// image.
	/// </summary>
	public interface IUserProfile
	{
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		void LoadFriends(Action<bool> callback);
	}

	public interface IScore
	{
		string leaderboardID { get; set; }
		long value { get; set; }
		void ReportScore(Action<bool> callback);
	}

	public interface IAchievement
	{
		string id { get; set; }
		double percentCompleted { get; set; }
		void ReportProgress(Action<bool> callback);
	}
}
