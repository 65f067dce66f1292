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
	/// The load a start makes.
	/// </summary>
	private static void Load()
	{
		ForgetSave();
		PersistentDataManager.Load();
	}
}
