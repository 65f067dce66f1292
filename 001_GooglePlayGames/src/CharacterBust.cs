using UnityEngine;

/// <summary>
/// Shows a character image as a bust or a portrait, chosen per instance by style.
/// </summary>
public class CharacterBust : BaseMonoBehaviour, F_EventListener
{
	/// <summary>
	/// With id "abc" this gives "Art/CharacterBusts/graphic_abcbust".
	/// </summary>
	private const string CHARACTER_BUST_NAME_FORMAT = "Art/CharacterBusts/graphic_{0}bust";
	/// <summary>
	/// No folder prefix here; id "abc" gives "graphic_abc".
	/// </summary>
	private const string CHARACTER_PORTRAIT_NAME_FORMAT = "graphic_{0}";
	
	[SerializeField] private tk2dSpriteFromTexture characterBust;
	
	[SerializeField] private ImageStyle style;
	
	public enum ImageStyle
	{
		Bust,
		Portrait
	}
	
	private void Awake()
	{
	}
	
	private void OnDestroy()
	{
	}

	private void OnCharacterSelected(EventParamsInfo epi)
	{
	}
	
	private void UpdateBust()
	{
	}
}
