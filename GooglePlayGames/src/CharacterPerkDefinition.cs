using System.Collections.Generic;

/// <summary>
/// A perk as the perk list shows it: its effect and level, the attributes it raises, and its
/// sources (the character, consumable or glider it comes with, how many the player owns, and the
/// bonus a coin perk adds).
/// </summary>
public class CharacterPerkDefinition
{
	/// <summary>
	/// One source of the perk; perk is the id of the rider whose perk it is.
	/// </summary>
	public class PerkSource
	{
		public int amountOwned;
		public int adjust;
		public string perk;
		public SourceItem consumable;
		public SourceItem glider;
	}

	/// <summary>
	/// A character, consumable or glider a perk comes with, as the list shows it.
	/// </summary>
	public class SourceItem
	{
		public string name;
		public string iconSpriteBundle;
		public string iconBundle;
		public string icon;
		public Gender gender;
	}

	/// <summary>
	/// The attributes the perk raises, first one first.
	/// </summary>
	public class PerkAttributes
	{
		public readonly List<AttributeBundle> bundles = new List<AttributeBundle>();

		public AttributeBundle Get(int index)
		{
			return bundles[index];
		}
	}

	public PerkEffect effect;
	public int level;
	public PerkAccumulationType source;
	public List<PerkSource> sources = new List<PerkSource>();
	public PerkAttributes attributes = new PerkAttributes();
	public SourceItem character;

	/// <summary>
	/// The perk of the rider with that id, at the rider's upgrade level, from the rider's own
	/// attribute; the character is that rider unless one is given. It counts as owned when the
	/// player owns the rider.
	/// </summary>
	public static CharacterPerkDefinition CreateFromPerkData(SourceItem character, string perk)
	{
		CharacterDefinition rider = DashApplication.gameData.Riders[perk];
		PlayerInfo player = PlayerInfo.Instance;

		CharacterPerkDefinition definition = new CharacterPerkDefinition();
		definition.effect = PerkEffect.Coin;
		definition.source = PerkAccumulationType.Attribute;
		definition.level = player.GetCharacterUpgradeLevel(rider.characterId);
		definition.character = character;
		if (definition.character == null)
		{
			definition.character = new SourceItem();
			definition.character.name = rider.name;
			definition.character.icon = rider.HighResIcon;
		}

		PerkSource source = new PerkSource();
		source.perk = perk;
		source.amountOwned = player.ownedCharactersArray[rider.characterId + DashApplication.gameData.Riders.Count];
		definition.sources.Add(source);
		return definition;
	}
}
