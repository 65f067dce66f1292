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
	}
	
	/// <summary>
	/// Unity also calls OnDisable on an enabled spawner when it is destroyed, before OnDestroy.
	/// </summary>
	private void OnDisable() {
	}

	/// <summary>
	/// Static, so it acts on the one shared pool for all spawners at once.
	/// </summary>
	public static void DestroyCoinPool() {
	}

	protected override void OnDestroy() {
	}

	protected override void Start() {
	}
	
	public static void LoadTemplateStatic(string _templateName) {
	}
	
	private void LoadTemplate() {
	}

	private void DelayableOnGameStateReady() {
	}

	private void EnsureCoinParentInEditorExists() {
	}

	public static void EnsureCoinPoolExists() {
	}

	private static void ResetCoin(GameObject coin) {
	}

	private void OnGameStateReady() {
	}

	private void SpawnCoinsImmediately(CoinLocation [] coinLocations) {
	}

	public void FlushCoins() {
	}

	private void DestroyCoins() {
	}
	
	public static void DestroyCoinParentInEditor() {
	}
	
	private static void SafeDestroy(GameObject gameObject) {
	}

	private void ReleaseCoins() {
	}

	private void SpawnCoin(CoinLocation location) {
	}

	private static void OnetimeInitializeCoin(GameObject coin) {
	}

	private static void OnCoinDiscard(GameObject coin) {
	}

	private void CoinDiscardedEvent(EventParamsInfo epi) {
	}

	private static void TestForRanOffOfSpline(Node node) {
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
		}
	}

	private void ReparentCoin(Transform coin, Transform newParent) {
	}
	
	public void Update()
	{
	}
}
