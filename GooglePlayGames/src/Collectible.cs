using UnityEngine;

public class Collectible : BaseMonoBehaviour, F_EventListener {

	/// <summary>
	/// Static readonly rather than const, so the value is read from FathomEventNames when this type
	/// initializes.
	/// </summary>
	public static readonly string COIN_QUANTITY_COLLECTED_IN_GAMEPLAY = FathomEventNames.GamePlayEvents.COIN_QUANTITY_COLLECTED_IN_GAMEPLAY;
	public static readonly string COIN_VALUE_COLLECTED_IN_GAMEPLAY = FathomEventNames.GamePlayEvents.COIN_VALUE_COLLECTED_IN_GAMEPLAY;

	public static readonly string WIND_CRYSTAL_COLLECTED = FathomEventNames.GamePlayEvents.WIND_CRYSTAL_COLLECTED;
	public static readonly string MISSILE_POWERUP_COLLECTED = FathomEventNames.GamePlayEvents.MISSILE_POWERUP_COLLECTED;
	public static readonly string BOLA_POWERUP_COLLECTED = FathomEventNames.GamePlayEvents.BOLA_POWERUP_COLLECTED;
	public static readonly string DEFENDER_POWERUP_COLLECTED = FathomEventNames.GamePlayEvents.DEFENDER_POWERUP_COLLECTED;

	public static readonly string LIFE_CRYSTAL_COLLECTED_IN_GAMEPLAY = FathomEventNames.GamePlayEvents.LIFE_CRYSTAL_COLLECTED_IN_GAMEPLAY;
	public static readonly string LIFE_CRYSTAL_USED = FathomEventNames.GamePlayEvents.LIFE_CRYSTAL_USED;
	
	public CollectibleTypes Type;
	
	public ParticleSystem collectEffect;

	private System.Action<GameObject> discardAction;
	/// <summary>
	/// Write-only: the callback can be set from outside but never read back.
	/// </summary>
	public System.Action<GameObject> DiscardAction {
		set {
			discardAction = value;
		}
	}

	/// <summary>
	/// A new instance starts with one-time setup pending and no deferred reinitialize queued.
	/// </summary>
	private bool doDeferredReinitialize = false;
	private bool doOneTimeInitialize = true;

	public GameObject standardCoinObject;
	public GameObject alternateCoinObject;
	
	/// <summary>
	/// Both arrays are set in the inspector, one entry per renderer or collider to toggle.
	/// </summary>
	public MeshRenderer[] mesh_array;

	public Collider[] collider_array;

	/// <summary>
	/// Starts false on every new instance.
	/// </summary>
	private bool collected=false;
	
	private void Start() {
		F_EventManager.AddListener(this);
		if (doOneTimeInitialize) {
			doOneTimeInitialize = false;
			InitializeCollectEffect();
		}
		SwapRenderMeshesIfCoinSplitterActive();
	}
	
	private void OnDestroy()  {
		F_EventManager.RemoveListener(this);
		DiscardCollectEffect(collectEffect);
		MarkAsDestroyed();
	}
	
	public void Update() {
		// A pooled coin is brought back on the frame after it was handed out.
		if (doDeferredReinitialize) {
			doDeferredReinitialize = false;
			DoReInitialize();
		}
		// A collected coin waits for its effect to play out before it is discarded.
		else if (collected && gameObject.activeSelf && (collectEffect == null || !collectEffect.IsAlive())) {
			DiscardCollectible(gameObject);
		}
	}
	
	public void Reinitialize() {
		doDeferredReinitialize = true;
	}

	private void DoReInitialize() {
		collected = false;
		if (doOneTimeInitialize) {
			doOneTimeInitialize = false;
			InitializeCollectEffect();
		}
		SetEnableMeshRenderers(true);
		SetEnableColliders(true);
		SwapRenderMeshesIfCoinSplitterActive();
	}
	
	public void InitializeCollectEffect() {
		// The effect stays on the coin and waits, paused at its start, until the coin is taken.
		if (collectEffect != null)
			collectEffect.Simulate(0f, true, true);
	}
	
	void OnTriggerEnter(Collider col) {
		if (collected || !col.CompareTag(DashConstants.PLAYER))
			return;
		collected = true;

		switch (Type) {
		case CollectibleTypes.Coin:
			// Each coin is one coin of quantity; its value is what the class abilities make of it.
			CollectionEvent collection = new CollectionEvent(1);
			ClassAbilityManager.Instance.GetCoinCollected(col.gameObject, collection);
			F_EventManager.SendEvent(COIN_QUANTITY_COLLECTED_IN_GAMEPLAY, new EventParamsInfo(1) { sender = col.gameObject });
			F_EventManager.SendEvent(COIN_VALUE_COLLECTED_IN_GAMEPLAY, new EventParamsInfo((int)collection.adjusted_amount_after_all_modifiers) { sender = col.gameObject, objectParam1 = collection });
			break;
		case CollectibleTypes.WindCrystal:
			F_EventManager.SendEvent(WIND_CRYSTAL_COLLECTED, new EventParamsInfo(1) { sender = col.gameObject });
			break;
		case CollectibleTypes.MissilePowerup:
			F_EventManager.SendEvent(MISSILE_POWERUP_COLLECTED, new EventParamsInfo(1) { sender = col.gameObject });
			break;
		case CollectibleTypes.BolaPowerup:
			F_EventManager.SendEvent(BOLA_POWERUP_COLLECTED, new EventParamsInfo(1) { sender = col.gameObject });
			break;
		case CollectibleTypes.DefenderPowerup:
			F_EventManager.SendEvent(DEFENDER_POWERUP_COLLECTED, new EventParamsInfo(1) { sender = col.gameObject });
			break;
		case CollectibleTypes.LifeCrystal:
			F_EventManager.SendEvent(LIFE_CRYSTAL_COLLECTED_IN_GAMEPLAY, new EventParamsInfo(1) { sender = col.gameObject });
			break;
		}

		SetEnableMeshRenderers(false);
		SetEnableColliders(false);
		if (collectEffect != null)
			collectEffect.Play();
		else
			DiscardCollectible(gameObject);
	}
	
	private void SetEnableMeshRenderers(bool isEnabled) {
		foreach (MeshRenderer mesh in mesh_array) {
			if (mesh != null)
				mesh.enabled = isEnabled;
		}
	}
	
	private void SetEnableColliders(bool isEnabled) {
		foreach (Collider coinCollider in collider_array) {
			if (coinCollider != null)
				coinCollider.enabled = isEnabled;
		}
	}

	private void DiscardCollectEffect(ParticleSystem collectEffect) {
		// An effect left behind by its coin goes with it.
		if (collectEffect != null && collectEffect.transform.parent != transform)
			Destroy(collectEffect.gameObject);
	}
	
	private void DiscardCollectible(GameObject gameObject) {
		// A pooled coin goes back to its pool; any other is destroyed.
		if (discardAction != null)
			discardAction(gameObject);
		else
			Destroy(gameObject);
	}
	
	private void SwapRenderMeshesIfCoinSplitterActive() {
		bool splitterActive = ClassAbilityManager.Instance.CoinSplitterActive;
		if (standardCoinObject != null)
			standardCoinObject.SetActive(!splitterActive || alternateCoinObject == null);
		if (alternateCoinObject != null)
			alternateCoinObject.SetActive(splitterActive);
	}

	protected void PlayerContinuedPlaying(EventParamsInfo epi) {
		// Coins taken before the crash and still on the track are done with; they don't wait for
		// their effect. One already back in the pool keeps its flag until reused, and stays there.
		if (collected && gameObject.activeSelf)
			DiscardCollectible(gameObject);
	}
}
