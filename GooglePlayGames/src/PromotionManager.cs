using System;
using System.Collections.Generic;

/// <summary>
/// The promotions on offer. The daily video reward is offered only while an ad can be shown, and
/// none ever can in this build, so no videos remain to be watched.
/// </summary>
public class PromotionManager
{
	public static readonly PromotionManager Instance = new PromotionManager();

	private readonly List<PromotionType> promotions = new List<PromotionType>();

	public static int RemainingVideos()
	{
		return 0;
	}

	/// <summary>
	/// The index of the daily reward definition for the next view: the definitions are listed by
	/// the count of videos remaining.
	/// </summary>
	public static int ConsecutiveViews(int remainingVideos)
	{
		return remainingVideos;
	}

	/// <summary>
	/// The reward pending for the video watched is given.
	/// </summary>
	public void ApplyDailyReward()
	{
		AdManager.PendingReward = false;
	}

	public bool CanShow(PromotionType promotion)
	{
		return promotions.Contains(promotion);
	}

	public void PurgePromotms()
	{
		promotions.Clear();
	}

	/// <summary>
	/// Adds the promotions offered to every player; there are none besides the ones loaded.
	/// </summary>
	public void AddNonPlayerPromotionTypes()
	{
	}

	public void LoadDailyRewards(Action onLoaded)
	{
		if (AdManager.Instance.ShouldDisplay)
		{
			promotions.Add(PromotionType.DAILY_REWARD);
		}
		onLoaded();
	}

	/// <summary>
	/// The gem pack and gem sale offers come from the server, which is not reached here.
	/// </summary>
	public void LoadGemPack(Action onLoaded)
	{
		onLoaded();
	}

	public void LoadGemSale(Action onLoaded)
	{
		onLoaded();
	}
}
