using System.Reflection;
using Xunit;

public class SaveTests : StandInTest
{
	[Fact]
	public void SavedProgressReadsBackAfterANewStart()
	{
		Load();
		PlayerInfo.Instance.coinBalance = 250;
		PersistentDataManager.Save();

		PersistentDataManager.Clear();
		Load();

		Assert.Equal(250, PlayerInfo.Instance.coinBalance);
		Assert.Equal(PersistentDataManager.TRUE, PlayerInfo.Instance.ownedAbilities[ClassAbilityData.BOOST]);
	}

	/// <summary>
	/// The load a start makes. PersistentDataManager loads only once a process and has no call
	/// that clears its isLoaded flag, so the flag is cleared here by reflection.
	/// </summary>
	private static void Load()
	{
		typeof(PersistentDataManager).GetField("isLoaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		PersistentDataManager.Load();
	}
}
