using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;

public partial class BundleDownloader : SingletonManager<BundleDownloader>
{
	private class DownloadQueueEntry
	{
		public string group;
		public string directory;
		public string assetName;
		public int version;

		public bool downloading;
		public bool finished;

		public DownloadQueueEntry(string group, string directory, string assetName, int version)
		{
			this.group = group;
			this.directory = directory;
			this.assetName = assetName;
			this.version = version;
		}
	}

	private class TileDownloadQueueEntry : DownloadQueueEntry
	{
		public string levelName;

		public TileDownloadQueueEntry(string group, string directory, string assetName, int version)
			: base(group, directory, assetName, version)
		{
		}
	}

	// Meant to be the foundation for all the download queue section classes
	private class DownloadQueueSection : F_EventListener
	{
		public delegate void DownloadFinishedCallback(string info = "");
		public delegate void QueueSectionFinishedCallback();

		protected WWW www;
		protected bool runPoll;
		protected QueueSectionFinishedCallback callback;
		protected DownloadFinishedCallback downloadCallback;

		private List<DownloadQueueEntry> downloadQueue;
		protected Dictionary<string, int> versionsForBundles;

		protected volatile List<string> completedURLs;
		protected int simultaneousCount;

		public DownloadQueueSection()
		{
			completedURLs = new List<string>();
			versionsForBundles = new Dictionary<string, int>();
			simultaneousCount = MAX_SIMULTANEOUS_COUNT;

			// A finished download is announced as BundleFinished, whose handler marks the entry.
			F_Event.RegisterEventListener("BundleFinished", this);
		}

		public void SetSectionFinishedCallback(QueueSectionFinishedCallback _callback)
		{
			callback = _callback;
		}

		public void SetIndividualDownloadFinishedCallback(DownloadFinishedCallback _callback)
		{
			downloadCallback = _callback;
		}

		public virtual void AddEntry(DownloadQueueEntry entry)
		{
			if( downloadQueue == null )
			{
				downloadQueue = new List<DownloadQueueEntry>();
			}

			downloadQueue.Add(entry);
		}

				
		protected IEnumerator DownloadWWW(List<string> entries)
		{
			int index = 0;

			while( index < entries.Count )
			{
				foreach( DownloadQueueEntry entry in downloadQueue )
				{
					if( entries[index] == entry.directory+entry.assetName )
					{
						string url = entry.directory;

						if( !string.IsNullOrEmpty(entry.directory) )
						{
							url += '/';
						}

						url += entry.assetName;

						url = url.Replace(" ", "%20");
						
						Debug.Log("WWW request for: " + url + " with version: " + entry.version);

						WWW assetBundle = WWWUtility.LoadFromCacheOrDownload(url, entry.version);

						yield return assetBundle;

						if( string.IsNullOrEmpty(assetBundle.error) )
							F_Event.DispatchEvent("BundleFinished", new BundleDownloadCompletionParamInfo { url = url });
						else
							ErrorReceived(url, assetBundle.error);
						
						yield return new WaitForSeconds(.5f);

						if( entry.finished )
						{
							if( downloadCallback != null )
								downloadCallback(url);					
						}

						++index;
						break;
					}
				}

				yield return null;
			}
		}

		/// <summary>
		/// Runs the section's downloads one after another, then tells the queue it is done.
		/// </summary>
		public IEnumerator Download()
		{
			if( downloadQueue != null )
				yield return DownloadWWW(downloadQueue.ConvertAll(entry => entry.directory + entry.assetName));

			if( callback != null )
				callback();
		}

		private void BundleFinished(EventParamsInfo epi)
		{
			BundleDownloadCompletionParamInfo info = epi as BundleDownloadCompletionParamInfo;

			if( downloadQueue != null )
			{
				foreach( DownloadQueueEntry entry in downloadQueue )
				{
					if( ((entry.directory+"/"+entry.assetName) == info.url) )
					{
						entry.finished = true;

						break;
					}
				}
			}
		}
	}

	private class LevelDownloadQueueSection : DownloadQueueSection
	{
		public delegate void LevelDoneCallback(string levelName);
		private LevelDoneCallback levelCallback;
		private Dictionary<string, List<DownloadQueueEntry>> levelDownloads;
		private Dictionary<string, int> levelBundlesCurrentlyDownloading;

		public LevelDownloadQueueSection()
		{
			levelBundlesCurrentlyDownloading = new Dictionary<string, int>();
		}
		
		public void SetLevelDoneCallback(LevelDoneCallback _levelCallback)
		{
			levelCallback = _levelCallback;
		}

		public void PrioritizeLevel(string levelName)
		{
			if( levelDownloads != null && levelDownloads.ContainsKey(levelName) )
			{
				Dictionary<string, List<DownloadQueueEntry>> newDownloadsQueue = new Dictionary<string, List<DownloadQueueEntry>>();
				newDownloadsQueue.Add(levelName, levelDownloads[levelName]);

				foreach( KeyValuePair<string, List<DownloadQueueEntry>> kvp in levelDownloads )
				{
					if( kvp.Key == levelName )
						continue;
					
					List<DownloadQueueEntry> entries = new List<DownloadQueueEntry>();
					foreach( DownloadQueueEntry entry in kvp.Value )
					{
						entries.Add(entry);
					}
					
					newDownloadsQueue.Add(kvp.Key, entries);
				}

				levelDownloads = newDownloadsQueue;
			}
		}
		
		public void AddEntry(string levelName, DownloadQueueEntry entry)
		{
			base.AddEntry(entry);
			
			if( levelDownloads == null )
			{
				levelDownloads = new Dictionary<string, List<DownloadQueueEntry>>();
			}
			
			if( !levelDownloads.ContainsKey(levelName) )
			{
				levelDownloads.Add(levelName, new List<DownloadQueueEntry>());
			}
			
			List<DownloadQueueEntry> file = levelDownloads[levelName];
			
			file.Add(entry);
		}

		private void BundleFinished(EventParamsInfo epi)
		{
			BundleDownloadCompletionParamInfo info = epi as BundleDownloadCompletionParamInfo;

			if( levelDownloads != null )
			{
				foreach( KeyValuePair<string, List<DownloadQueueEntry>> kvp in levelDownloads )
				{				
					foreach( TileDownloadQueueEntry entry in kvp.Value )
					{
						if( ((entry.directory+"/"+entry.assetName) == info.url) )
						{
							entry.finished = true;
						}
					}
				}
			}
		}
	}

	[DllImport ("__Internal")]
    private static extern void _StartBundleDownload(string url);

    [DllImport ("__Internal")]
    private static extern void _SetDataCallback(DataReceivedCallback _callback);

    [DllImport ("__Internal")]
    private static extern void _SetErrorCallback(ErrorReceivedCallback _callback);

    private delegate void DataReceivedCallback(string url);
	private delegate void ErrorReceivedCallback(string url, string errorMessage);
	
	const int MAX_SIMULTANEOUS_COUNT = 1;

	public const string BUNDLEUPDATED_CHARACTER = "CharacterBundleUpdated";
	public const string BUNDLEUPDATED_GLIDER = "GliderBundleUpdated";
	public const string BUNDLEUPDATED_LEVEL = "LevelBundleUpdated";

	const string PLAYERPREFS_PREFIX = "DL_";

	const string PLAYER_PREFAB_BUNDLE = "CustomPlayerPrefab";
	const string CHARACTERS_BUNDLE = "Characters";
	const string GLIDERS_BUNDLE = "Gliders";
	const string PLAYER_PREFAB_ASSET = "CustomPlayer";

	const string LEVELS_BUNDLE_GROUP = "levels";

	private tk2dTextMesh	downloadText;
	private tk2dTextMesh 	progressText;
	public int 				totalBundles;
	public int				doneBundles;

	private static int playerPrefabBundleVersion = 0;

	private Dictionary<string, List<TileDownloadQueueEntry>> levelsToDownload;
	private bool manifestLoaded = false;
	private static Dictionary<string, int>	characterBundleVersions;
	private static Dictionary<string, int>	gliderBundleVersions;
	private static Dictionary<string, Dictionary<string, int>>	levelBundleVersions;

	private static List<string> downloadedLevels = new List<string>();

	private List<DownloadQueueSection> downloadQueue;

	public static string LastBundleVersionDownloaded
	{
		set 
		{ 
			playerPrefabBundleVersion = Int32.Parse(value);
		}
	}

	private static bool ridersDownloaded = true;
	private static bool glidersDownloaded = true;
	private static bool playersDownloaded;
	private static bool levelsDownloaded = true;
	private static bool neccessaryBundlesDownloaded;
	
	public List<DownloadAsset> 	downloadAssetList = new List<DownloadAsset>();
	public List<DownloadAsset> pendingAssetList= new List<DownloadAsset>();
 
	private bool AssetsDownloaded = false;
	
	private  int CurrentConnections = 0 ;
	
	public bool ClearCache = false;

	private bool showInitialPopup = false;

	private GameObject DownloadPopUp;
		
	public GameObject DownloadScreen;

	private PopUpManager popupmanager;

	private SPD_PanelManager panelmanager;
	
	private List<string> currentDownloadingAssets;
	
    private static bool pingFinished = false;
    private static bool connected = false;

	public void ReprioritizeLevelDownload(string levelId)
	{
		if( downloadQueue == null )
			return;

		foreach( DownloadQueueSection section in downloadQueue )
		{
			LevelDownloadQueueSection levelSection = section as LevelDownloadQueueSection;

			if( levelSection != null )
				levelSection.PrioritizeLevel(levelId);
		}
	}

	protected override void Awake()
	{
		base.Awake();
	}
	
	protected override void Start()
	{
		base.Start();
		
		popupmanager=FindObjectOfType(typeof(PopUpManager)) as PopUpManager;
		panelmanager = FindObjectOfType(typeof(SPD_PanelManager)) as SPD_PanelManager;

		#if UNITY_WEBPLAYER && !UNITY_EDITOR && SERVER_BUNDLING
        _SetDataCallback(DataReceived);
        _SetErrorCallback(ErrorReceived);
		#endif

        StartCoroutine(VerifyServerConnection());

		StartCoroutine(DownloadManifest());
	}

	void Update()
	{
		// Each level bundle that arrived was added to downloadedLevels.
		doneBundles = downloadedLevels.Count;
	}

	void ParseManifest(string manifestText)
	{
		string[] lines = manifestText.Split(new char[]{'\n'});
		
		characterBundleVersions = new Dictionary<string, int>();
		gliderBundleVersions = new Dictionary<string, int>();
		levelBundleVersions = new Dictionary<string, Dictionary<string, int>>();
		
		for( int i = 0; i < lines.Length; ++i )
		{
			string[] entry = lines[i].Split(new char[]{' '});
			
			switch( entry[0] )
			{
			case "Character":
			{
				string characterName = entry[1];
				int version = Int32.Parse(entry[2]);
				characterBundleVersions.Add(characterName, version);
				break;
			}
			case "Glider":
			{
				string gliderName = entry[1];
				int version = Int32.Parse(entry[2]);
				gliderBundleVersions.Add(gliderName, version);
				break;
			}
			case "Level":
			{
				string worldName = entry[1];
				string levelName = entry[2];
				int version = Int32.Parse(entry[3]);

					if( !levelBundleVersions.ContainsKey(levelName) )
					{
						levelBundleVersions.Add(levelName, new Dictionary<string, int>());
					}

					levelBundleVersions[levelName].Add(worldName, version);
				break;
			}
			case "PlayerPrefab":
			{
				int version = Int32.Parse(entry[2]);
				playerPrefabBundleVersion = version;
				break;
			}
			}
		}
		
		manifestLoaded = true;
		
		PopulateDownloadQueue();
		
		StartCoroutine(GetAllNecessaryBundles());
	}

	/// <summary>
	/// Asks the bundle server for an answer; pingFinished and connected hold the outcome.
	/// </summary>
	private IEnumerator VerifyServerConnection()
	{
		WWW ping = new WWW(AssetBundleLoader.ASSET_BUNDLE_SERVER);
		yield return ping;

		if( string.IsNullOrEmpty(ping.error) )
			PingSucceeded();
		else
			PingFailed();
	}

	/// <summary>
	/// Once the server has answered the ping, fetches its bundle manifest and parses it.
	/// </summary>
	private IEnumerator DownloadManifest()
	{
		while( !pingFinished )
			yield return null;

		if( !connected )
			yield break;

		WWW manifest = new WWW(AssetBundleLoader.ASSET_BUNDLE_SERVER + "manifest.txt");
		yield return manifest;

		if( string.IsNullOrEmpty(manifest.error) )
			ParseManifest(manifest.text);
	}

	/// <summary>
	/// Fetches the queued bundles, a section at a time.
	/// </summary>
	private IEnumerator GetAllNecessaryBundles()
	{
		foreach( DownloadQueueSection section in downloadQueue )
			yield return section.Download();
	}

	/// <summary>
	/// A level bundle has arrived; info is its URL.
	/// </summary>
	private void LevelDownloadFinished(string info = "")
	{
		downloadedLevels.Add(info);
	}

	/// <summary>
	/// The value kept in PlayerPrefs for a bundle version: its HMAC-SHA1 under the key, in base 64.
	/// </summary>
	private static string GetVersionHash(string version, string key)
	{
		using( HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(key)) )
		{
			return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(version)));
		}
	}

	private static void PingSucceeded()
	{
		connected = true;
		pingFinished = true;
	}

	private static void PingFailed()
	{
		connected = false;
		pingFinished = true;
	}

	void PopulateDownloadQueue()
	{
		downloadQueue = new List<DownloadQueueSection>();
		
		// First section - riders and gliders!
				
		bool playerSelected = false;
		string currentPlayer = UserDataManager.Instance.UserData.Characters.CurrentCharacter.ToString();
		if( currentPlayer == "Kara" || currentPlayer == "Rider" || currentPlayer == "Road Rider" )
		{
			playerSelected = true;
		}
		
		bool gliderSelected = false;
		string currentGlider = UserDataManager.Instance.UserData.Gliders.CurrentGlider.ToString();
		if( currentGlider == "Trikke" || currentGlider == "Trikke v2" || currentGlider == "Hang Glider" || currentGlider == "Road Glider" )
		{
			gliderSelected = true;
		}
		
		if( !playerSelected || !gliderSelected )
		{
			neccessaryBundlesDownloaded = false;

			DownloadQueueSection firstSection = new DownloadQueueSection();
			
			foreach( KeyValuePair<string, int> kvp in characterBundleVersions )
			{
				if( !playerSelected && PlayerPrefs.GetString(PLAYERPREFS_PREFIX + CHARACTERS_BUNDLE + kvp.Key) !=  GetVersionHash(kvp.Value.ToString(), PersistenceManager.GetSigningKey()) )
					firstSection.AddEntry(new DownloadQueueEntry(CHARACTERS_BUNDLE, "characters", kvp.Key, kvp.Value));
			}
			
			foreach( KeyValuePair<string, int> kvp in gliderBundleVersions )
			{
				if( !gliderSelected && PlayerPrefs.GetString(PLAYERPREFS_PREFIX + GLIDERS_BUNDLE + kvp.Key) !=  GetVersionHash(kvp.Value.ToString(), PersistenceManager.GetSigningKey()) )
					firstSection.AddEntry(new DownloadQueueEntry(GLIDERS_BUNDLE, "gliders", kvp.Key, kvp.Value));
			}
			
			downloadQueue.Add(firstSection);
		}
		
		// Next sections - worlds!
		
		string currentLevel = PlayerPrefs.GetString(GameSettings.PREF_IN_PROGRES_LEVEL_NAME, "");
		
		if( currentLevel == "Universal_Tutorial" )
		{
			currentLevel = "Level_1_1_0_Tutorial_Part_1";
		}

		foreach( KeyValuePair<string, Dictionary<string, int>> kvp in levelBundleVersions )
		{
			LevelDownloadQueueSection nextSection = new LevelDownloadQueueSection();
			levelsDownloaded = false;
			nextSection.SetIndividualDownloadFinishedCallback(LevelDownloadFinished);

			if( levelsToDownload != null && levelsToDownload.ContainsKey(kvp.Key) )
			{
				foreach( TileDownloadQueueEntry entry in levelsToDownload[kvp.Key] )
				{
					nextSection.AddEntry(kvp.Key, entry);
				}
			}

			downloadQueue.Add(nextSection);
		}
	}

	[MonoPInvokeCallback(typeof(DataReceivedCallback))]
	private static void DataReceived(string url)
	{
		Debug.Log("Downloaded bundle: " + url);

		if( url.Contains(PLAYER_PREFAB_ASSET) )
		{
			PlayerPrefs.SetString(PLAYERPREFS_PREFIX + PLAYER_PREFAB_BUNDLE, GetVersionHash(playerPrefabBundleVersion.ToString(), PersistenceManager.GetSigningKey()));
		}
		else
		{
			string[] data = url.Split('/');

			int version;

			if( data[0] == CHARACTERS_BUNDLE )
			{
				version = characterBundleVersions[data[1]];
			}
			else if( data[0] == GLIDERS_BUNDLE )
			{
				version = gliderBundleVersions[data[1]];
			}
			else if( data[1] == LEVELS_BUNDLE_GROUP )
			{
				version = levelBundleVersions[data[2]][data[3]];
			}
			else
			{
				Debug.LogError("Unknown bundle type!");
				return;
			}

			PlayerPrefs.SetString(PLAYERPREFS_PREFIX + data[0] + data[1], GetVersionHash(version.ToString(), PersistenceManager.GetSigningKey()));
		}
	}

	[MonoPInvokeCallback(typeof(ErrorReceivedCallback))]
	private static void ErrorReceived(string url, string errorMessage)
	{
		Debug.Log("Error downloading bundle: " + url + " with message: " + errorMessage);
	}

	public static void StartBundleDownload(string url)
	{
		#if UNITY_WEBPLAYER && !UNITY_EDITOR && SERVER_BUNDLING
		_StartBundleDownload(url);
		#endif
	}
}
