/*
 * Shows one reward item. A character appears as its animated 3D model under the anchor; any other
 * item appears as its icon texture with the count. Init stores the item, and Setup picks the path.
 * For characters, the model is built through DisplayManager, and a callback moves the tagged mesh
 * under the anchor and sets its animation.
 */
using UnityEngine;

public class EventRewardItem : BaseMonoBehaviour
{

	/// <summary>
	/// Resources path prefix for reward textures, also used by EventRewardEntry.
	/// </summary>
	public const string REWARDS_PATH = "Art/Rewards/";
	
	[SerializeField] private tk2dSpriteFromTexture rewardIcon;
	[SerializeField] private TextMeshPlus rewardText;
	[SerializeField] private F_Animator objAnimator;
	
	[SerializeField] private GameObject textRoot;
	
	[SerializeField] private GameObject riderRoot; // parent holding the rider
	[SerializeField] private Transform playerMeshAnchor; // the rider
	private Animator playerAnimator;
	
	private string characterID;
	private CharacterData.CharacterType type;
	private Reward.Item item; 

	
	public void Init(Reward.Item item)
	{
		this.item = item;
		Setup();
	}
	
	/// <summary>
	/// A character shows as its 3D model; anything else as its icon with the count.
	/// </summary>
	private void Setup()
	{
		// Every item gets the texture Resources.Load finds for its file name; the cast gives null
		// when the asset is missing or is not a texture.
		rewardIcon.texture = Resources.Load(REWARDS_PATH + item.SpriteFilename) as Texture2D;
		if (item.RewardType == Reward.Item.ItemType.Character)
		{
			characterID = item.RewardID;
			// An id that matches a rider is shown as a rider; any other id is treated as a glider.
			type = CharacterDataManager.GetInstance().GetRider(characterID) != null ? CharacterData.CharacterType.Rider : CharacterData.CharacterType.Glider;
			SetupCharacter();
		}
		else
		{
			rewardText.Text = item.ItemCount.ToString();
		}
	}

	private void SetupCharacter()
	{
		textRoot.SetActive(false);
		riderRoot.SetActive(true);
		if (type == CharacterData.CharacterType.Rider)
		{
			DisplayManager.GetInstance().PushTargetToRiderDisplay(riderRoot.transform, OnRiderCreated);
		}
		else
		{
			DisplayManager.GetInstance().PushTargetToGliderDisplay(riderRoot.transform, OnGliderCreated);
		}
	}

	/// <summary>
	/// The model, tagged Rider, is moved under the anchor and runs on the spot; its display holder
	/// goes.
	/// </summary>
	private void OnRiderCreated(GameObject newRider)
	{
		// The mesh is found by its tag in the scene, not taken from newRider. It is moved under
		// the anchor with its local position and rotation zeroed.
		GameObject riderMesh = GameObject.FindGameObjectWithTag("Rider");
		riderMesh.transform.parent = playerMeshAnchor;
		riderMesh.transform.localPosition = Vector3.zero;
		riderMesh.transform.localRotation = Quaternion.identity;

		playerAnimator = riderMesh.GetComponentInChildren<Animator>();
		PlayerAnimator player = riderMesh.GetComponentInChildren<PlayerAnimator>();
		player.SetAnimator(playerAnimator);
		player.ForceLoopingRunAnimation(true);

		// The holder is destroyed only after the mesh has been moved out, so the mesh survives.
		Destroy(newRider);
	}
	
	private void OnGliderCreated(GameObject newRider)
	{
		GameObject gliderMesh = GameObject.FindGameObjectWithTag("Glider");
		gliderMesh.transform.parent = playerMeshAnchor;
		gliderMesh.transform.localPosition = Vector3.zero;
		gliderMesh.transform.localRotation = Quaternion.identity;

		playerAnimator = gliderMesh.GetComponentInChildren<Animator>();
		PlayerAnimator player = gliderMesh.GetComponentInChildren<PlayerAnimator>();
		player.SetAnimator(playerAnimator);
		// A glider holds the glide pose instead of the looping run.
		player.ForceCharacterGlideAnimation();

		Destroy(newRider);
	}
}
