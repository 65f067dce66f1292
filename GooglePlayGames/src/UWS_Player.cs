global using UWS_player = UWS_Player;
using System;
using System.Collections.Generic;

/// <summary>
/// The player's resource on the UWS server, also called UWS_player: GET reads the player and PUT
/// writes the player's values. With no server, GET answers at once from the local player and PUT
/// stores the values as the server's copy; neither reports an error.
/// </summary>
public class UWS_Player
{
	/// <summary>
	/// A network error that the caller may ignore rather than report.
	/// </summary>
	public const string IGNORABLE_NETWORK_ERROR_MESSAGE = "ignorable_network_error";

	/// <summary>
	/// The riders the player rents.
	/// </summary>
	public List<UWS.Rent> rents = new List<UWS.Rent>();

	/// <summary>
	/// The request granting the player a rented rider, for the duration rentDuration gives it.
	/// </summary>
	public static Action RenderRiderGrant(string characterId, Func<string, int> rentDuration)
	{
		return delegate
		{
			UWS.Rent rent = new UWS.Rent();
			rent.characterId = characterId;
			rent.duration = rentDuration(characterId);
			UWS_Control.Instance.Player.rents.Add(rent);
		};
	}

	/// <summary>
	/// Hands the player to the callback and returns the status message, blank when all went well.
	/// </summary>
	public static string GET(UWS_Player player, Action<UWS_Player> onReceived, string ignorableError = null)
	{
		onReceived(player);
		return "";
	}

	/// <summary>
	/// Stores the values as the server's, then hands a callback given as Action&lt;string&gt; the
	/// blank status message. Any other caller is only told by the save.
	/// </summary>
	public static void PUT(Dictionary<string, int> data, object caller)
	{
		Dictionary<string, int> serverData = UWS_Control.Instance.playerData;
		if (data != serverData)
		{
			foreach (KeyValuePair<string, int> value in data)
			{
				serverData[value.Key] = value.Value;
			}
		}
		Action<string> onDone = caller as Action<string>;
		if (onDone != null)
		{
			onDone("");
		}
	}

	/// <summary>
	/// Tells the arena leaderboard that the player's leaderboard has been read.
	/// </summary>
	public static void NotifyLeaderBoardUpdate(UWS_Player player)
	{
		if (LeaderboardHandler.OnArenaLeaderboardUpdated != null)
		{
			LeaderboardHandler.OnArenaLeaderboardUpdated();
		}
	}
}
