using UnityEngine;

public class EventRewardItem : BaseMonoBehaviour
{

	/// <summary>
	/// Ends in a slash, so a texture name can be added directly.
	/// </summary>
	public const string REWARDS_PATH = "Art/Rewards/";
	
	[SerializeField] private tk2dSpriteFromTexture rewardIcon;
	[SerializeField] private TextMeshPlus rewardText;
	[SerializeField] private F_Animator objAnimator;
	
	[SerializeField] private GameObject textRoot;
	
	[SerializeField] private GameObject riderRoot; // parent holding the rider
	[SerializeField] private Transform playerMeshAnchor; // the rider
	/// <summary>
	/// Animator of the rider that is created under riderRoot.
	/// </summary>
	private Animator playerAnimator;
	
	private string characterID;
	private CharacterData.CharacterType type;
	private Reward.Item item; 

	
	public void Init(Reward.Item item)
	{
	}
	
	private void Setup()
	{
	}

	private void SetupCharacter()
	{
	}

	private void OnRiderCreated(GameObject newRider)
	{
	}
	
	private void OnGliderCreated(GameObject newRider)
	{
	}
}
