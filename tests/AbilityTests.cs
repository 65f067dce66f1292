using UnityEngine;
using Xunit;

public class AbilityTests : StandInTest
{
	[Fact]
	public void AnUnownedAbilityIsBoughtFirstAndAnOwnedOneTakesAFreeSlotUntilItIsGivenBack()
	{
		PersistentDataManager.Load();
		string shield = AbilityCollectionManager.SHIELD_ABILITY_NAME;
		PlayerInfo.Instance.ownedAbilities.Remove(shield);

		// A slot of the equip screen, given an ability as the screen gives one.
		FE_AbilitySlot slot = Object.Instantiate(Resources.Load<FE_AbilitySlot>("FE_AbilitySlot"));
		slot.ability = shield;
		StandInLoop.RunFrames(1);
		slot.EquipAbility();
		Assert.True(slot.transform.Find("purchaseableRoot").gameObject.activeSelf);

		// The shield's first level costs 5000 coins; once bought it is owned. The race builds only
		// class abilities, so it takes no slot.
		DashApplication.SetCoins(5200);
		slot.transform.Find("purchaseButton").GetComponent<PurchaseButton>().Purchase();
		Assert.Equal(200, WalletManager.Instance.CoinBalance);
		Assert.True(AbilitiesInfo.singleton.IsAbilityOwned(shield));
		Assert.DoesNotContain(shield, AbilitiesInfo.singleton.EquippedAbilities);

		// The owned attacker takes the first free slot, the one the race builds; emptying the slot
		// gives it back.
		slot.ability = ClassAbilityData.ATTACKER;
		slot.transform.Find("equipButton").GetComponent<F_Button>().Click();
		Assert.Equal(ClassAbilityData.ATTACKER, AbilitiesInfo.singleton.EquippedAbilities[0]);
		Assert.True(slot.transform.Find("equippedRoot").gameObject.activeSelf);
		slot.AddAbilityUse();
		Assert.Equal(AbilityCollectionManager.NO_ABILITY_ID, AbilitiesInfo.singleton.EquippedAbilities[0]);
	}
}
