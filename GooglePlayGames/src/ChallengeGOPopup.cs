using System.Collections;
using Boomlagoon.JSON;
using Prime31;
using UnityEngine;

public partial class ChallengeGOPopup : PopUpGO_SimpleYesNo, F_EventListener
{
	private const string CHARACTER_BUST_NAME_FORMAT = "graphic_{0}bust";

	public const string ICON_COIN = "icon_coins";
	public const string ICON_LIFE_CRYSTALS = "icon_lifecrystal";
	public const string ICON_MYSTERY_BOXES = "icon_mysterybox";
	public const string ICON_SUPER_MYSTERY_BOXES = "icon_supermysterybox";
	private const string COINDOUBLER_PRODUCTID = "spdash.boosts.coindoubler";

	[SerializeField] private TextMeshPlus perkScoreBonus;
	[SerializeField] private TextMeshPlus levelScoreBonus;
	[SerializeField] private TextMeshPlus scoreTotalBonus;

	[SerializeField] private TextMeshPlus perkCoinBonus;
	[SerializeField] private TextMeshPlus coinTotalBonus;

	[SerializeField] private ToggleDecorator coinDoublerButtonDeco;
	[SerializeField] private F_Button coinDoublerButton;

	private string challengeSetId;

    /// <summary>
    /// parameters[0] must be the challenge set id string. It is stored before the update coroutine
    /// starts.
    /// </summary>
    public override void CreatePopUpWindow(params object[] parameters)
    {
        base.CreatePopUpWindow(parameters);

        string challengeSetId = (string)parameters[0];
		this.challengeSetId = challengeSetId;

        this.StartCoroutine(this.DoUpdateFromStatic());
    }

    private void OnDash(F_Button button)
	{
		DestroyPopWindow(true);
	}

	/// <summary>
	/// The score bonuses the rider's perks and the player's level give and their total, the coin
	/// bonus with the coin doubler's, and the doubler's button, which buys it while the player
	/// has none. A doubler granted while open ticks the button; a level-up closes the window.
	/// </summary>
	private void UpdateProfileStats()
	{
		PlayerInfo player = PlayerInfo.Instance;
		int perkBonus = player.GetCharacterPerkHighestAttributeLevel();
		int levelBonus = player.scoreMultiplier;
		perkScoreBonus.Text = string.Format("+{0}%", perkBonus);
		levelScoreBonus.Text = string.Format("+{0}%", levelBonus);
		scoreTotalBonus.Text = string.Format("+{0}%", perkBonus + levelBonus);

		perkCoinBonus.Text = string.Format("+{0}%", perkBonus);
		coinTotalBonus.Text = string.Format("+{0}%", perkBonus + (player.hasCoinDoubler ? 100 : 0));

		coinDoublerButtonDeco.IsOn = player.hasCoinDoubler;
		coinDoublerButton.OnClick = player.hasCoinDoubler ? null : (System.Action<F_Button>)CoinDoublerOnClick;

		EventManager.Instance.AddListener(WalletManager.EVENT_LevelUp, OnLevelUp);
		EventManager.Instance.AddListener(PlayerInfo.COIN_DOUBLE_GRANTED, CoinDoublerGranted);
	}

	/// <summary>
	/// Waits one frame, so the window is built, then fills in the player's stats.
	/// </summary>
	private IEnumerator DoUpdateFromStatic()
	{
		yield return null;
		UpdateProfileStats();
	}

	/// <summary>
	/// The button must carry a PurchaseButton on the same object. Purchase() skips ClickHandler, so
	/// the PurchaseHandler or the default spending runs.
	/// </summary>
	private void CoinDoublerOnClick(F_Button button)
	{
		PurchaseButton purchaseButton = button.GetComponent<PurchaseButton>();
		purchaseButton.Purchase();
	}

	private void CoinDoublerGranted(EventParamsInfo epi)
	{
		coinDoublerButtonDeco.IsOn = true;
	}

	protected override void ExitPanel(string[] parameters)
	{
		base.ExitPanel(parameters);
		// Returns to the missions HUD only if that panel is still open.
		if (F_PanelManager.Instance.isPanelOpen(DashEnums.PanelName.MissionsHUD))
		{
			F_PanelManager.Instance.GoToPanel(DashEnums.PanelName.MissionsHUD);
		}
	}

	/// <summary>
	/// A level-up closes this popup.
	/// </summary>
	private void OnLevelUp(EventParamsInfo epi)
	{
		CloseYesNoPopUpWindow();
	}

	protected override void OnDestroy()
	{
		EventManager.Instance.RemoveListener(WalletManager.EVENT_LevelUp, OnLevelUp);
		base.OnDestroy();
	}
} 
