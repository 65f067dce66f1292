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

	
	// public methods /////////////////////////////////
	
	public void SetParent(GameObject gameobject)
	{
	}
	
	public void SetEquipped(bool state)
	{
	}

	public void IncrementPowerLevel()
	{
	}
	
	public void ResetPowerLevel()
	{
	}
}
