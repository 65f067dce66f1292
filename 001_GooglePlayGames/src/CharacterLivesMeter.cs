using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Content;

public class CharacterLivesMeter : BaseMonoBehaviour {
	[SerializeField]
	private List<GameObject> emptyLifePips;
	[SerializeField]
	private List<GameObject> filledLifePips;

	private void Start()
	{
	}

	public void SetToLifeCountForCharacter(string characterName)
	{
		int characterHp = DataLibrary._Instance.gameSave.cse.characters.GetProgressCount (characterName);
		
		for(int i = 0; i < characterHp; i++) {
			emptyLifePips[i].SetActive(false);
			filledLifePips[i].SetActive(true);
		}
	}
}
