using UnityEngine;

public class TopDockSpawner : BaseMonoBehaviour, F_EventListener
{
	// hard path for loading the dock.
	private const string TOP_DOCK_PATH = "Screens2/Widgets/Wallet";
	
	// For lining up with other docs if needed.
	private const float DOCK_Y_OFFSET = -3.0f;
	
	/// <summary>
	/// Every flag defaults to off. Each spawner instance enables only what its Inspector settings
	/// select.
	/// </summary>
	[SerializeField] bool spawnAchievements = false;
	[SerializeField] bool spawnBackBar = false;
	[SerializeField] bool spawnEnergy = false;
	[SerializeField] bool spawnCurrencies = false;
	[SerializeField] bool spawnLevel = false;
	[SerializeField] bool disableShopButton = false;
	[SerializeField] bool destroyOtherPopups = false;
	
	/// <summary>
	/// Spawns the wallet dock under this object, showing what the Inspector settings select.
	/// </summary>
	private void Start(){
		CurrencySummary dock = (CurrencySummary)Instantiate(Resources.Load(TOP_DOCK_PATH, typeof(CurrencySummary)));
		dock.transform.parent = transform;
		dock.transform.localPosition = new Vector3(0, DOCK_Y_OFFSET, 0);
		dock.Init(spawnAchievements, spawnBackBar, spawnEnergy, spawnCurrencies, spawnLevel, disableShopButton, destroyOtherPopups);
	}
	
	/// <summary>
	/// Unity can call OnDestroy on an object destroyed before its Start ran, so this cannot assume
	/// Start finished.
	/// </summary>
	private void OnDestroy(){
		CurrencySummary dock = GetComponentInChildren<CurrencySummary>();
		if (dock != null)
			Destroy(dock.gameObject);
	}
}
