using UnityEngine;
using Xunit;

public class AbilityTests : StandInTest
{
	[Fact]
	public void EquippingAnOwnedAbilityFillsThePreRaceSlotAndAnUnownedOneIsBoughtFirst()
	{
		PersistentDataManager.Load();
		for (int i = 0; i < AbilitiesInfo.singleton.EquippedAbilities.Length; i++)
			AbilitiesInfo.singleton.ChangeAbilityInSlot(AbilityCollectionManager.NO_ABILITY_ID, i);
		string shield = AbilityCollectionManager.SHIELD_ABILITY_NAME;
		PlayerInfo.Instance.ownedAbilities.Remove(shield);

		// A slot of the equip screen, given an ability as the screen gives one.
		FE_AbilitySlot slot = (FE_AbilitySlot)Object.Instantiate(Resources.Load<FE_AbilitySlot>("FE_AbilitySlot"));
		slot.ability = shield;
		StandInLoop.RunFrames(1);
		slot.EquipAbility();
		Assert.DoesNotContain(shield, AbilitiesInfo.singleton.EquippedAbilities);
		Assert.True(slot.transform.Find("purchaseableRoot").gameObject.activeSelf);

		// The shield's first level costs 5000 coins; once bought it is owned and equipped.
		DashApplication.SetCoins(5200);
		slot.transform.Find("purchaseButton").GetComponent<PurchaseButton>().Purchase();
		Assert.Equal(200, WalletManager.Instance.CoinBalance);
		Assert.Equal(shield, AbilitiesInfo.singleton.EquippedAbilities[0]);
		Assert.True(slot.transform.Find("equippedRoot").gameObject.activeSelf);

		// Emptying the slot gives the pre-race slot back, and the equip button fills it again.
		slot.AddAbilityUse();
		Assert.Equal(AbilityCollectionManager.NO_ABILITY_ID, AbilitiesInfo.singleton.EquippedAbilities[0]);
		slot.ability = shield;
		slot.transform.Find("equipButton").GetComponent<F_Button>().Click();
		Assert.Equal(shield, AbilitiesInfo.singleton.EquippedAbilities[0]);
	}
}
