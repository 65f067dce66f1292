/*
 * Fills one dialog panel with the speaker's bust texture and the localized line. The two event
 * names it declares are the ones DialogDisplay posts when a dialog appears and when it goes.
 */
using UnityEngine;

public class DialogEntry : MonoBehaviour, F_EventListener
{
	public const string DISPLAYING_DIALOG = "displaying_dialog";
	public const string HIDING_DIALOG = "hiding_dialog";
	
	private const string CHARACTER_BUSTS_PATH = "Art/CharacterBusts/";
	
	[SerializeField] private tk2dSpriteFromTexture dialogSprite;
	[SerializeField] private LocalizableTextMeshPlus dialogText;
	
	public F_Animator animator;
	
	private RiderDefinition rider;

	/// <summary>
	/// The speaker's bust, e.g. "graphic_billybust" for Billy, beside the dialog's line.
	/// </summary>
	public void Init(DialogDefinition dialog)
	{
		rider = CharacterDataManager.GetInstance().GetRider(dialog.primaryCharacter);
		// When no rider matches, the raw character name is used, lower-cased on the next line like
		// a rider name.
		string speaker = rider != null ? rider.NoSpaceName : dialog.primaryCharacter;
		dialogSprite.Load(CHARACTER_BUSTS_PATH + "graphic_" + speaker.ToLower() + "bust");
		dialogText.SetTerm(dialog.loc);
	}	
}
