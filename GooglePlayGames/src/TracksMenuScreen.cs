/*
 * Builds the track list for the selected world. It clears the rows, adds one LevelSelectTemplate
 * row for each visible level, one ySpacing apart, and once a level is selected scrolls so that
 * level sits about mid-view. The playtest world lists its playtest levels. Any other world lists
 * its first pack and its further visible packs; with world membership, every visible world's
 * further packs are listed too.
 */
using System.Collections;
using Prime31;
using UnityEngine;

public class TracksMenuScreen : F_Panel
{
	[SerializeField] private GameObject levelSelectTemplate;

	[SerializeField] private GameObject levelsRoot;

	[SerializeField] private float ySpacing;

	[SerializeField] private tk2dUIScrollableArea scrollArea;

	[SerializeField] private float scrollContainerHeight;

	private float desiredLength;

	public override void SetupPanel()
	{
		levelsRoot.transform.DestroyChildren();

		// TryUnhashId
		string currentWorldId = null;
		WorldInfo worldInfo = CarouselItemsInfo.Instance.GetByName(WorldUnlockManager.Instance.SelectedWorldId, false) as WorldInfo;
		if (worldInfo != null)
		{
			currentWorldId = worldInfo.worldId;
		}

		if (currentWorldId == CarouselItemsInfo.Instance.playtestWorldId)
		{
			for (int i = 0, l = CarouselItemsInfo.Instance.playtestLevelIds.Count; i < l; ++i)
			{
				LevelInfo level = CarouselItemsInfo.Instance.GetByName(CarouselItemsInfo.Instance.playtestLevelIds[i]) as LevelInfo;

				if (level.IsVisible == true)
				{
					AddLevel(CarouselItemsInfo.Instance.playtestLevelIds[i]);
				}
			}
		}
		else
		{
			for (int i = 0, len = CarouselItemsInfo.Instance.worldInfos.Length; i < len; ++i)
			{
				WorldInfo world = CarouselItemsInfo.Instance.worldInfos[i];
				if (world.IsVisible == true)
				{
					if ((world.worldId == currentWorldId) && (currentWorldId != CarouselItemsInfo.Instance.playtestWorldId))
					{
						for (int j = 0; j < world.packs[0].levelIds.Length; j++)
						{
							AddLevel(world.packs[0].levelIds[j]);
						}
					}
					if (world.packs.Length > 1)
					{
						for (int j = 1; j < world.packs.Length; j++)
						{
							bool continueToOtherPacksCondition = world.worldId == currentWorldId;
							bool packCondition = world.packs[j].IsVisible == true;
							if (WorldUnlockManager.Instance.IsWorldMembershipOwned || (continueToOtherPacksCondition && packCondition))
							{
								for (int k = 0, len2 = world.packs[j].levelIds.Length; k < len2; k++)
								{
									LevelInfo level = CarouselItemsInfo.Instance.GetByName(world.packs[j].levelIds[k]) as LevelInfo;
									if (level.IsVisible == true)
									{
										AddLevel(world.packs[j].levelIds[k]);
									}
								}
							}
						}
					}
				}
			}
		}
		
		StartCoroutine(WaitForCarouselItemsInfo());
	}

	private IEnumerator WaitForCarouselItemsInfo()
	{
		// Rows can't be measured against a selection until one exists, so this polls every frame
		// until selectedLevel is set.
		while( WorldUnlockManager.Instance.selectedLevel == null )
		{
			yield return null;
		}

		desiredLength = 0;
		// Adds ySpacing for each active row above the selected one. For example, ySpacing 10 with
		// the selected level fifth gives 40; less half of a 30-unit container that is 25, clamped
		// to ClampLength. If no row matches, every active row is counted.
		foreach (Transform child in levelsRoot.transform)
		{
			if (child.gameObject.active)
			{
				if (WorldUnlockManager.Instance.selectedLevel.id == child.gameObject.name)
				{
					break;
				}

				desiredLength += ySpacing;
			}
		}

		scrollArea.ContentLength = scrollArea.ContentHeight;

		desiredLength -= scrollContainerHeight * 0.5f;

		yield return null;

		if (desiredLength > 0)
		{
			scrollArea.ScrollOffset = new Vector2(0, Mathf.Clamp(desiredLength, 0, scrollArea.ClampLength));
		}
	}

	private void AddLevel(string levelId)
	{
		Vector3 pos = Vector3.zero;
		// Each row goes one ySpacing below the last, using the container's child count at the
		// moment it is added.
		pos.y -= ySpacing * levelsRoot.transform.childCount;
		GameObject levelSelect = NGUITools.AddChild(levelsRoot, levelSelectTemplate);
		levelSelect.transform.localPosition = pos;

		levelSelect.GetComponent<LevelSelectTemplate>().SetupCarouselItem(levelId);

		// The row is named by level id, which the scroll coroutine matches against the selected
		// level.
		levelSelect.name = levelId;
	}
}
