using Pathfinding.Serialization.JsonFx;
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract partial class AbstractCoinSpawner : BaseMonoBehaviour, F_EventListener
{

	public const string COIN_DISCARDED = "coinDiscarded";
	private const string DEFAULT_TEMPLATE_NAME = "NeoCrystal";
	public const string COIN_NAME = "Coin";
	private const int COIN_POOL_SIZE = 350;
	private const int COIN_POOL_POPULATE_AMOUNT = 1;

	/// <summary>
	/// Unity saves enums as their integer values, so reordering these members changes the saved
	/// pattern.
	/// </summary>
	public enum CoinSpawnPattern
	{
		SYMMETRICAL,
		FORWARD
	}

	public int numberOfCoins;
	private int oldNumberOfCoins;

	public float coinInitialRotationIncrementInDegrees;
	private float oldCoinInitialRotationIncrementInDegrees;
	
	public Spline spline;
	private Spline oldSpline;

	public string templateName;
	private string oldTemplateName;

	/// <summary>
	/// Both speed bounds and the chance are per spawner and set in the inspector.
	/// </summary>
	public float useWhenPlayerSpeedIsAtLeast;
	public float useWhenPlayerSpeedIsAtMost;
	public int useChanceAsPercent;

	/// <summary>
	/// These statics are shared by every spawner in the scene, not held per instance.
	/// </summary>
	private static GameObject template = null;

	private static GameObjectPool coinPool;
	private static GameObject coinParentInEditor;
	private static string coinParentNameInEditor;
	private static GameObject activeCoinContainer;

	private bool hasSpawnedCoins;
	/// <summary>
	/// SerializeField keeps the pattern editable and saved while it stays protected.
	/// </summary>
	[SerializeField] protected CoinSpawnPattern spawnPattern;
	private List<GameObject> coinList;
	
	/// <summary>
	/// Virtual so each subclass can also record its own old values, as the straight, zigzag and arc
	/// spawners do.
	/// </summary>
	protected virtual void UpdateOldParameters() {
		oldNumberOfCoins = numberOfCoins;
		oldCoinInitialRotationIncrementInDegrees = coinInitialRotationIncrementInDegrees;
		oldSpline = spline;
		oldTemplateName = templateName;
	}
	
	/// <summary>
	/// A spawner placed again on the track (its tile taken from the pool) lays its coins again, once
	/// its tile is in its new place.
	/// </summary>
	private void OnEnable() {
		if (coinList != null) {
			Invoke("DelayableOnGameStateReady", 0f);
		}
	}

	/// <summary>
	/// Unity also calls OnDisable on an enabled spawner when it is destroyed, before OnDestroy.
	/// </summary>
	private void OnDisable() {
		// A spawner taken off the track gives its coins back to the pool.
		ReleaseCoins();
	}

	/// <summary>
	/// Static, so it acts on the one shared pool for all spawners at once.
	/// </summary>
	public static void DestroyCoinPool() {
		if (coinPool != null) {
			coinPool.Destroy();
			coinPool = null;
		}
	}

	protected override void OnDestroy() {
		base.OnDestroy();
		F_Event.RemoveListener(this);
	}

	protected override void Start() {
		base.Start();
		coinList = new List<GameObject>();
		F_Event.RegisterEventListener(COIN_DISCARDED, this, CoinDiscardedEvent);
		LoadTemplate();
		EnsureCoinPoolExists();
		DelayableOnGameStateReady();
	}
	
	public static void LoadTemplateStatic(string _templateName) {
		string name = string.IsNullOrEmpty(_templateName) ? DEFAULT_TEMPLATE_NAME : _templateName;
		if (template != null && template.name == name) {
			return;
		}
		// Coins of another template can't be used again.
		DestroyCoinPool();
		template = (GameObject)Resources.Load(name);
	}
	
	private void LoadTemplate() {
		LoadTemplateStatic(templateName);
	}

	private void DelayableOnGameStateReady() {
		// The tile's spline gathers its nodes on its own Start: until then, wait a frame.
		if (spline == null || spline.nodes == null || spline.nodes.Count == 0) {
			Invoke("DelayableOnGameStateReady", 0f);
			return;
		}
		OnGameStateReady();
	}

	private void EnsureCoinParentInEditorExists() {
		if (coinParentInEditor == null) {
			coinParentNameInEditor = COIN_NAME + "s_" + name;
			coinParentInEditor = new GameObject(coinParentNameInEditor);
		}
	}

	public static void EnsureCoinPoolExists() {
		if (template == null) {
			LoadTemplateStatic(DEFAULT_TEMPLATE_NAME);
		}
		if (coinPool == null) {
			coinPool = new GameObjectPool(template, COIN_POOL_SIZE, COIN_POOL_POPULATE_AMOUNT, OnetimeInitializeCoin);
		}
		if (activeCoinContainer == null) {
			activeCoinContainer = new GameObject("ActiveCoins");
		}
	}

	private static void ResetCoin(GameObject coin) {
		coin.SetActive(false);
		coin.transform.parent = null;
		coin.transform.rotation = Quaternion.identity;
		Collectible collectible = coin.GetComponent<Collectible>();
		if (collectible != null) {
			collectible.Reinitialize();
		}
	}

	private void OnGameStateReady() {
		UpdateOldParameters();

		// The coins are used only at the player's speeds they are made for, and by chance.
		GameObject player = GameObject.FindGameObjectWithTag(DashConstants.PLAYER);
		SplineMover mover = player == null ? null : player.GetComponent<SplineMover>();
		float speed = mover == null ? 0f : mover.actualMoveSpeed;
		if (speed < useWhenPlayerSpeedIsAtLeast || (useWhenPlayerSpeedIsAtMost > 0f && speed > useWhenPlayerSpeedIsAtMost)) {
			return;
		}
		if (UnityEngine.Random.Range(0, 100) >= useChanceAsPercent) {
			return;
		}
		SpawnCoinsImmediately(GetCoinLocations());
	}

	private void SpawnCoinsImmediately(CoinLocation [] coinLocations) {
		EnsureCoinPoolExists();
		foreach (CoinLocation location in coinLocations) {
			SpawnCoin(location);
		}
		hasSpawnedCoins = true;
	}

	public void FlushCoins() {
		// The coins are laid again, as the spawner now says.
		ReleaseCoins();
		LoadTemplate();
		OnGameStateReady();
	}

	private void DestroyCoins() {
		foreach (GameObject coin in coinList) {
			SafeDestroy(coin);
		}
		coinList.Clear();
		hasSpawnedCoins = false;
	}
	
	public static void DestroyCoinParentInEditor() {
		SafeDestroy(coinParentInEditor);
		coinParentInEditor = null;
	}
	
	private static void SafeDestroy(GameObject gameObject) {
		if (gameObject == null) {
			return;
		}
		if (Application.isPlaying) {
			Destroy(gameObject);
		} else {
			DestroyImmediate(gameObject);
		}
	}

	private void ReleaseCoins() {
		if (coinList == null) {
			return;
		}
		foreach (GameObject coin in coinList) {
			if (coin != null) {
				ResetCoin(coin);
				coinPool.Release(coin);
			}
		}
		coinList.Clear();
		hasSpawnedCoins = false;
	}

	private void SpawnCoin(CoinLocation location) {
		GameObject coin = coinPool.Get();
		coin.transform.position = location.position;
		// Each coin starts turned a little further than the one before it.
		coin.transform.rotation = location.rotation * Quaternion.Euler(0f, coinInitialRotationIncrementInDegrees * coinList.Count, 0f);
		if (Application.isPlaying) {
			ReparentCoin(coin.transform, activeCoinContainer.transform);
		} else {
			EnsureCoinParentInEditorExists();
			ReparentCoin(coin.transform, coinParentInEditor.transform);
		}
		coin.SetActive(true);
		coinList.Add(coin);
	}

	private static void OnetimeInitializeCoin(GameObject coin) {
		coin.name = COIN_NAME;
		Collectible collectible = coin.GetComponent<Collectible>();
		if (collectible != null) {
			collectible.DiscardAction = OnCoinDiscard;
		}
	}

	private static void OnCoinDiscard(GameObject coin) {
		// A collected coin leaves its spawner's list and goes back to the pool.
		EventParamsInfo epi = new EventParamsInfo(coin);
		epi.sender = coin;
		F_Event.DispatchEvent(COIN_DISCARDED, epi);
		ResetCoin(coin);
		if (coinPool != null) {
			coinPool.Release(coin);
		}
	}

	private void CoinDiscardedEvent(EventParamsInfo epi) {
		coinList.Remove(epi.sender);
	}

	private static void TestForRanOffOfSpline(Node node) {
		if (node == null) {
			throw new RanOffOfSplineException();
		}
	}

	/// <summary>
	/// Derives from Exception, so a general catch of Exception also catches it.
	/// </summary>
	public class RanOffOfSplineException : Exception
	{
	}

	protected class SplineHelper 
	{
		public Spline.Segment splineSegment; //need this so you won't have to run through entire collection of segments to check each progress
		
		public SplineHelper(Vector3 position, Spline spline)
		{
			// The segment the position lies on: from the node nearest to it, or the one before.
			int nearest = 0;
			for (int i = 1; i < spline.nodes.Count; i++)
			{
				if ((spline.nodes[i].transform.position - position).magnitude < (spline.nodes[nearest].transform.position - position).magnitude)
					nearest = i;
			}
			int start = nearest;
			if (nearest == spline.nodes.Count - 1 || (nearest > 0 && Vector3.Dot(spline.nodes[nearest + 1].transform.position - spline.nodes[nearest].transform.position, position - spline.nodes[nearest].transform.position) < 0f))
				start = nearest - 1;
			splineSegment = new Spline.Segment(spline.nodes[start], spline.nodes[start + 1]);
		}
	}

	private void ReparentCoin(Transform coin, Transform newParent) {
		coin.SetParent(newParent, true);
	}
	
	public void Update()
	{
		// A spawner changed while its coins are out lays them again.
		if (hasSpawnedCoins && (numberOfCoins != oldNumberOfCoins || spline != oldSpline || templateName != oldTemplateName
			|| coinInitialRotationIncrementInDegrees != oldCoinInitialRotationIncrementInDegrees)) {
			FlushCoins();
		}
	}
}
