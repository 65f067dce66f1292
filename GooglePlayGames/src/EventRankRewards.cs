/*
 * Lists an event's leaderboard tiers that carry a reward, one entry under another. It starts below
 * the top anchor and moves the bottom anchor and the background to fit. Tiers come from the
 * event's leaderboard set, and the rewards are looked up per tier through SpecialEventsData.
 */
using UnityEngine;

public class EventRankRewards : BaseMonoBehaviour
{
	private const float PIXELS_PER_METER = 20f;
	
	[Header("Template")]
	[SerializeField] private GameObject entryTemplate;
	
	[Header("Transforms")]
	[SerializeField] private Transform root;
	
	[SerializeField] private Transform topAnchor;
	
	[SerializeField] private Transform bottomAnchor;
	
	[Header("Spacing")]
	[SerializeField] private float footerHeight;

	[SerializeField] private float entrySpacing;
	
	[SerializeField] private float sectionPadding;

	[Header("Background")]
	[SerializeField] private tk2dSlicedSprite background;
	
	/// <summary>
	/// One entry a tier of the event's leaderboard that has a reward, from the top anchor down;
	/// the bottom anchor and the background follow the last entry.
	/// </summary>
	public void Init(SpecialEventData eventData)
	{
		foreach (EventRewardEntry old in root.GetComponentsInChildren<EventRewardEntry>(true))
		{
			Destroy(old.gameObject);
		}

		float currentY = topAnchor.localPosition.y - sectionPadding;
		LeaderboardSet leaderboardSet = SpecialEventsData.Instance.GetLeaderboardSet(eventData.leaderboardSetID);
		// A missing leaderboard set gives no entries, so only the padding and footer set the
		// height.
		EventTierRecord[] tiers = leaderboardSet == null ? new EventTierRecord[0] : leaderboardSet.leaderboardRecords;
		foreach (EventTierRecord tierRecord in tiers)
		{
			Reward reward = SpecialEventsData.Instance.GetTierReward(eventData.eventID, tierRecord.tier);
			// A tier without a reward is skipped and leaves no gap, since currentY only moves for
			// entries that are made.
			if (reward == null)
			{
				continue;
			}
			GameObject entry = entryTemplate.InstantiateAndReparentTo(root.gameObject);
			entry.SetActive(true);
			entry.transform.localPosition = new Vector3(0f, currentY, 0f);
			foreach (EventRewardEntry rewardEntry in entry.GetComponentsInChildren<EventRewardEntry>(true))
			{
				rewardEntry.InitAsRankEntry(tierRecord, reward);
			}
			currentY -= entrySpacing;
		}

		// Example: top anchor at 2, padding 0.5, four rewarded tiers at spacing 1 and footer 1
		// give currentY = 1.5 - 4 - 1 = -3.5, so the background is (2 + 3.5) × 20 = 110 pixels
		// tall.
		currentY -= footerHeight;
		bottomAnchor.localPosition = new Vector3(bottomAnchor.localPosition.x, currentY, bottomAnchor.localPosition.z);
		background.dimensions = new Vector2(background.dimensions.x, (topAnchor.localPosition.y - currentY) * PIXELS_PER_METER);
	}
}
