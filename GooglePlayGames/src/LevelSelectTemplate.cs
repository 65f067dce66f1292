/*
 * Drives one row of the level list. SetupCarouselItem shows the unlock, start-here or select
 * control for the level, wires the demo preview and picks an image. Refresh then keeps the
 * selected and demo controls in step with WorldUnlockManager. Refresh reruns on three events heard
 * from setup until OnDestroy, after an unlock or rent, and one frame after a demo setup. Select
 * and preview record the choice and move the carousel, set through SetCarousel, to this row.
 */
using System.Collections;
using UnityEngine;

public class LevelSelectTemplate : AbstractTemplate, F_EventListener
{
	public LocalizableTextMesh levelName;
	public tk2dSprite levelImage;

	public GameObject unlockRoot;
	public PurchaseButton unlockButton;

	public GameObject startHereRoot;
	public PurchaseButton startHereButton;

	public GameObject selectRoot;
	public F_Button selectButton;
	
	public GameObject selectedRoot;

	public GameObject demoPreviewRoot;
	public F_Button demoPreviewButton;

	public GameObject demoPreviewSelectedRoot;

	public GameObject demoSelectRoot;
	public F_Button demoSelectButton;

	public GameObject demoSelectedRoot;

	public GameObject lockedOverlay;

	public const string LEVELSELECTIONCHANGED = "LevelSelectChanged";

	/// <summary>
	/// Set by SetCarousel; OnSelect and OnPreview use it, so it must be set before either button is
	/// clicked.
	/// </summary>
	private F_Carousel carousel;

	private string itemId;

	public override void SetCarousel(F_Carousel _carousel) { carousel = _carousel; }

	/// <summary>
	/// Redraws the row once more, one frame after setup.
	/// </summary>
	IEnumerator DelayRefresh()
	{
		yield return null;
		Refresh();
	}

	public override void SetupCarouselItem(string id)
	{
		itemId = id;
		LevelInfo level = CarouselItemsInfo.Instance.GetByName(id) as LevelInfo;

		// Every row answers the select control, since unlocking or renting later shows it.
		selectButton.OnClick += OnSelect;

		// Exactly one of three controls shows: unlock for a locked level, start-here (rent) for an
		// unlocked playtest level, and select otherwise. Clearing ClickHandler sends a click
		// straight to the purchase handler.
		if (!WorldUnlockManager.Instance.IsLevelUnlocked(id))
		{
			unlockRoot.SetActive(true);
			unlockButton.PurchaseFailedHandler = PopupHandler.PurchaseFailed;

			unlockButton.PurchaseHandler = OnUnlock;
			unlockButton.ClickHandler = null;
		}
        else if (level.IsPlaytest)
        {
            startHereRoot.SetActive(true);
			startHereButton.PurchaseFailedHandler = PopupHandler.PurchaseFailed;
			startHereButton.PurchaseHandler = OnRent;
            startHereButton.ClickHandler = null;
        }
		else
		{
			selectRoot.SetActive(true);
			selectedRoot.SetActive(false);
		}

		if (level.hasDemoVersion)
		{
			demoPreviewRoot.SetActive(true);
			demoPreviewSelectedRoot.SetActive(false);
			demoPreviewButton.OnClick += OnPreview;

			StartCoroutine(DelayRefresh());
		}
		else
		{
			demoSelectRoot.SetActive(false);
			demoSelectedRoot.SetActive(false);
		}

		levelName.stringId = id + "_name";

		tk2dSpriteDefinition spriteDef = levelImage.GetComponentInChildren<tk2dSprite>().Collection.GetSpriteDefinition(id);
		
		if (spriteDef != null)
		{
			levelImage.SetSprite(id);
		}
        else
        {
        	// With no sprite named after the level, it takes the image of the upsell level that
        	// unlocks at MaxUnlockedLevel + 1. The loop doesn't stop at a match, so the last such
        	// entry with a sprite wins; with none, the image is left as it is.
        	for (int i = 0, len = level.upsellLevels.Length; i < len; i++)
        	{
        		if (level.upsellLevels[i].unlockLevel == WorldUnlockManager.Instance.MaxUnlockedLevel + 1)
        		{
        			id = level.upsellLevels[i].levelId;
        			spriteDef = levelImage.GetComponentInChildren<tk2dSprite>().Collection.GetSpriteDefinition(id);
		
					if (spriteDef != null)
					{
						levelImage.SetSprite(id);
					}
        		}
        	}
        }

		// All three events land in Refresh; OnDestroy removes them.
		EventManager.Instance.AddListener(LevelSelectTemplate.LEVELSELECTIONCHANGED, this.OnLevelSelectionChanged);
		EventManager.Instance.AddListener(InventoryManager.STARTERPACK_CHANGED, this.OnLevelSelectionChanged);
		EventManager.Instance.AddListener(InventoryManager.EVENT_PowerUpInventoryUpdated, this.OnLevelSelectionChanged);

		Refresh();
	}

	void OnDestroy()
	{
		EventManager.Instance.RemoveListener(LevelSelectTemplate.LEVELSELECTIONCHANGED, this.OnLevelSelectionChanged);
		EventManager.Instance.RemoveListener(InventoryManager.STARTERPACK_CHANGED, this.OnLevelSelectionChanged);
		EventManager.Instance.RemoveListener(InventoryManager.EVENT_PowerUpInventoryUpdated, this.OnLevelSelectionChanged);
	}

	/// <summary>
	/// For a level with a demo, a locked level offers preview only. An unlocked level whose demo is
	/// chosen shows the demo as selected, and any other unlocked level offers demo select. The last
	/// check is always true when reached.
	/// </summary>
	public void DemoRefresh()
	{
		LevelInfo level = CarouselItemsInfo.Instance.GetByName(this.itemId) as LevelInfo;

		//Has Demo
        if (level.hasDemoVersion == false)
        {
            demoPreviewRoot.SetActive(false);
            demoSelectRoot.SetActive(false);
            demoSelectedRoot.SetActive(false);
        } 
		else
		{
			// Not Unlocked
	        if (!WorldUnlockManager.Instance.IsLevelUnlocked(itemId))
	        {
	            demoSelectRoot.SetActive(false);
	            demoSelectedRoot.SetActive(false);
	            demoPreviewRoot.SetActive(true);
	        }
			//Unlocked but Selected
	        else if (WorldUnlockManager.Instance.IsDemoLevelSelected(itemId))
	        {
	            demoSelectRoot.SetActive(false);
	            demoSelectedRoot.SetActive(true);
	            demoPreviewRoot.SetActive(false);
	        }
			//Unlocked and not Selected
	        else if (WorldUnlockManager.Instance.IsLevelUnlocked(itemId))
	        {
	            demoSelectRoot.SetActive(true);
	            demoSelectedRoot.SetActive(false);
	            demoPreviewRoot.SetActive(false);
		    }
		}
    }

	public void Refresh()
	{
		// DemoRefresh runs after this, so for a level with a demo its choice of demo controls
		// replaces the hiding done here.
		if (WorldUnlockManager.Instance.IsLevelSelected(itemId))
		{
			selectRoot.SetActive(false);
			selectedRoot.SetActive(true);

			demoSelectRoot.SetActive(false);
			demoSelectedRoot.SetActive(false);
		}
		else
		{
			// A row still showing its unlock or start-here control shows no select control.
			selectRoot.SetActive(!unlockRoot.activeSelf && !startHereRoot.activeSelf);
			selectedRoot.SetActive(false);
		}

		DemoRefresh();
	}

	void OnUnlock(PurchaseButton button)
    {
		WorldUnlockManager.Instance.UnlockLevel(itemId);
		// The unlock root is hidden before Refresh, which reads it to decide whether select may
		// show.
		unlockRoot.SetActive(false);
        Refresh();
    }

    void OnRent(PurchaseButton button)
    {
        WorldUnlockManager.Instance.RentLevel(itemId);
		startHereRoot.SetActive(false);
        Refresh();
    }

	void OnSelect(F_Button button)
	{
		WorldUnlockManager.Instance.LevelSelected(itemId);
		SettingsManager.Instance.savedProps.lastSelectLevelId = itemId;

		F_CarouselItem carouselItem = this.GetComponentInParent<F_CarouselItem>();
		// GetComponentInParent finds the carousel item that holds this row, and the carousel moves
		// to it.
		carousel.GoTo(carouselItem);
	}

	void OnPreview(F_Button button)
    {
        WorldUnlockManager.Instance.DemoLevelSelected(itemId);

		F_CarouselItem carouselItem = this.GetComponentInParent<F_CarouselItem>();
		carousel.GoTo(carouselItem);
    }

	private void OnLevelSelectionChanged(EventParamsInfo epi)
	{
		Refresh();
	}
}
