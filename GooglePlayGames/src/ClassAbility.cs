using UnityEngine;
// Enumeration of ClassAbility sub-Types.
//
// The enumeration values are the GameObject names of the respective ClassAbility
// components that will be attached to the ClassAbilityManager GameObject
// and will be the main manager of choosing the correct ClassAbility
// at the right time based on character that is chosen
// 
// IMPORTANT!!! Please put a comment at the end of every new enumeration string to 
// define the script name in case the actual enumeration name has to be different 
// 
public class ClassAbility : BaseMonoBehaviour 
{
	public enum AbilityTypes
	{
		EmptyAbilityClass,
		/// <summary>
		/// An empty slot: the same value as EmptyAbilityClass, so the next entry stays 1.
		/// </summary>
		None = EmptyAbilityClass,
		AttackerAbilityClass,
		BoostAbilityClass,
		/// <summary>
		/// Count sentinel, not an ability. Keep it last so its value, 3, equals the number of real
		/// entries.
		/// </summary>
		NumberOfAbilityClasses
	}
	
	protected const string COIN_PREFAB_PATH = "Collectables/Collectible";
	/// <summary>
	/// static readonly rather than const, so code in other assemblies reads the value at run time
	/// instead of copying it in.
	/// </summary>
	public static readonly string COIN_REWARDED_ABILITY = "coin_rewarded";

	private int PowerLevel;
	private bool IsEquipped;

	protected GameObject parentGameObject;

	/// <summary>
	/// The player this ability belongs to; set before Initialize.
	/// </summary>
	public PlayerInfo _PlayerInfo;

	/// <summary>
	/// The component type of an ability: each value names its script.
	/// </summary>
	public static System.Type GetAbilityType(AbilityTypes abilityType)
	{
		return System.Type.GetType(abilityType.ToString());
	}
	
	// public methods /////////////////////////////////
	
	public void SetParent(GameObject gameobject)
	{
		parentGameObject = gameobject;
	}
	
	/// <summary>
	/// Only an equipped ability runs.
	/// </summary>
	public void SetEquipped(bool state)
	{
		IsEquipped = state;
		enabled = state;
	}

	public void IncrementPowerLevel()
	{
		PowerLevel++;
	}
	
	public void ResetPowerLevel()
	{
		PowerLevel = 0;
	}

	/// <summary>
	/// Attaches the ability to its GameObject and equips it.
	/// </summary>
	public void Initialize()
	{
		SetParent(gameObject);
		SetEquipped(true);
	}

	/// <summary>
	/// Turns the ability off before it is destroyed.
	/// </summary>
	public void Remove()
	{
		SetEquipped(false);
	}
}
