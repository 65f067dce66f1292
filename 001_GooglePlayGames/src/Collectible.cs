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
	}
	
	private void OnDestroy()  {
	}
	
	public void Update() {
	}
	
	public void Reinitialize() {
	}

	private void DoReInitialize() {
	}
	
	public void InitializeCollectEffect() {
	}
	
	void OnTriggerEnter(Collider col) {
		if (collected || !col.CompareTag(DashConstants.PLAYER))
			return;
		collected = true;
		F_EventManager.SendEvent(COIN_VALUE_COLLECTED_IN_GAMEPLAY);
	}
	
	private void SetEnableMeshRenderers(bool isEnabled) {
	}
	
	private void SetEnableColliders(bool isEnabled) {
	}

	private void DiscardCollectEffect(ParticleSystem collectEffect) {
	}
	
	private void DiscardCollectible(GameObject gameObject) {
	}
	
	private void SwapRenderMeshesIfCoinSplitterActive() {
	}

	protected void PlayerContinuedPlaying(EventParamsInfo epi) {
	}
}
