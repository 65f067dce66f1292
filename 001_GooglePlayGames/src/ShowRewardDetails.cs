using UnityEngine;

public class ShowRewardDetails : BaseMonoBehaviour
{
	[SerializeField]
	tk2dTextMesh reward_text;
	[SerializeField]
	tk2dSprite reward_icon;
	[SerializeField]
	int rewardIndex;

	void OnEnable()
	{
	}
}
