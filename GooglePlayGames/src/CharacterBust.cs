/*
 * Loads the texture of the rider now chosen, in one of two forms. The Bust style loads a path
 * under Art/CharacterBusts and the Portrait style loads a bare graphic name. It loads once in
 * Awake and again on every CHARACTER_SELECTED event, and OnDestroy removes that listener.
 */
using UnityEngine;

public class CharacterBust : BaseMonoBehaviour, F_EventListener
{
	private const string CHARACTER_BUST_NAME_FORMAT = "Art/CharacterBusts/graphic_{0}bust";
	private const string CHARACTER_PORTRAIT_NAME_FORMAT = "graphic_{0}";
	
	[SerializeField] private tk2dSpriteFromTexture characterBust;
	
	[SerializeField] private ImageStyle style;
	
	public enum ImageStyle
	{
		Bust,
		Portrait
	}
	
	/// <summary>
	/// Shows the rider ridden now, and follows the rider selected later.
	/// </summary>
	private void Awake()
	{
		F_EventManager.AddListener(DashConstants.CHARACTER_SELECTED, OnCharacterSelected);
		UpdateBust();
	}
	
	private void OnDestroy()
	{
		this.RemoveAllEventListeners();
	}

	private void OnCharacterSelected(EventParamsInfo epi)
	{
		UpdateBust();
	}
	
	private void UpdateBust()
	{
		string format = style == ImageStyle.Bust ? CHARACTER_BUST_NAME_FORMAT : CHARACTER_PORTRAIT_NAME_FORMAT;
		// The rider id fills the {0} in the chosen format, so the loaded name always tracks
		// PlayerInfo's current rider.
		characterBust.Load(string.Format(format, PlayerInfo.singleton.CurrentRiderId));
	}
}
