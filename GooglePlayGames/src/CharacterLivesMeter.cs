/*
 * Shows a character's lives as pips: the first N pips show filled and the rest empty, where N is
 * the progress count saved for that character. Start resets every pip and then fills them for the
 * current rider, or for the default rider when none is set.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Content;

public class CharacterLivesMeter : BaseMonoBehaviour {
	[SerializeField]
	private List<GameObject> emptyLifePips;
	[SerializeField]
	private List<GameObject> filledLifePips;

	/// <summary>
	/// Starts with every pip empty, then fills those of the rider played now.
	/// </summary>
	private void Start()
	{
		for(int i = 0; i < filledLifePips.Count; i++) {
			emptyLifePips[i].SetActive(true);
			filledLifePips[i].SetActive(false);
		}
		SetToLifeCountForCharacter(PlayerInfo.Instance.CurrentRiderId ?? PersistentDataManager.DEFAULT_RIDER);
	}

	public void SetToLifeCountForCharacter(string characterName)
	{
		int characterHp = DataLibrary._Instance.gameSave.cse.characters.GetProgressCount (characterName);
		
		// Loops over filledLifePips' count, so emptyLifePips needs at least as many entries.
		// Example: hp 2 with 5 pips shows pips 0 and 1 filled and pips 2 to 4 empty; hp 0 or less
		// leaves all of them empty.
		for(int i = 0; i < filledLifePips.Count; i++) {
			emptyLifePips[i].SetActive(i >= characterHp);
			filledLifePips[i].SetActive(i < characterHp);
		}
	}
}
