using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// A ILoadable that is responsible for finding the versioned static data.
/// Save it to the PlayerPrefs. If it cannot find versioned static data,
/// it will load the unversioned static data from the resources folder
/// and save it to PlayerPrefs
/// </summary>
public partial class StaticDataLoader : ILoadable
{
	/// <summary>
	/// BUILD_TYPE feeds both BASE_URL and ASSET_STORE_PREFIX, so switching it moves the server
	/// folder and the store prefix together.
	/// </summary>
	private const string BUILD_TYPE = "prod"; // "dev" or "prod"
    public const string BASE_URL = "https://assets.example/"+BUILD_TYPE+"/spdash/";
    /// <summary>
    /// The version "0.9.8" is repeated in ASSETS_URL, ASSET_STORE_PREFIX, the zipped data URL, the
    /// analytics attributes and lastVersionDownload; all copies must change together.
    /// </summary>
    private const string ASSETS_URL = BASE_URL + "0.9.8" + "/assets/";
    private const string MANIFEST_URL = ASSETS_URL + "static_data.txt";
    private const string STATIC_DATA_URL_FORMAT = ASSETS_URL + "{0}.txt";
    private const string ASSET_STORE_PREFIX = BUILD_TYPE + "0.9.8";

    public const string RESOURCE_PATH_FORMAT = "StaticData/{0}";
    public const string BLANK_FILE_URL = BASE_URL + "blank.txt";

    public const string ZIPPED_STATIC_DATA_URL_FORMAT = BASE_URL + "0.9.8" + "/assets/zipped_static_data.bytes";
    public const string ZIPPED_STATIC_DATA = "zipped_static_data";

    private static StaticDataLoader instance = null;
    private bool wait;

    private LoadResponse loadResponse;

    // keep track of how many wwwStreams are still in progress; because of the inconsistent way Skynest's callbacks are invoked,
    // we cannot assume that we've finished updating static data as soon as we get the progress callback fired after the last file download
    // completed (i.e. let the data loader finish naturally)
    private int skynestLoadsInProgress = 0;

    /// <summary>
    /// Write-only: the version of the static data last downloaded, kept in PlayerPrefs.
    /// </summary>
    private string lastVersionDownload { set { PlayerPrefs.SetString("lastVersionDownload", value); } }

    public StaticDataLoader()
    {
        instance = this;
        loadResponse = new LoadResponse();
        Load();
    }

    /// <summary>
    /// If no versioned static data is found, we will load the json files from the unversioned static data
    /// and save it to the ios player prefs. Eventually we will ping the server to load versioned static data
    ///
    /// </summary>
    private void Load()
    {
            // Pings the manifest URL; the outcome is routed to PingSuccess or PingFailure.
            F_StartCoroutine(Ping(PingSuccess, PingFailure, MANIFEST_URL));
    }

    private void PingSuccess()
    {
        // The server answers: fetch the versioned static data through Skynest's asset service.
        SkynestAssets.LoadText(ASSET_STORE_PREFIX, new string[] { "static_data" }, OnSkynestLoadSuccess, OnSkynestLoadError, OnSkynestLoadProgress);
    }

    private void PingFailure()
    {
        UpdateAndSave(() => SetLoadResponse(true, true, "StaticDataLoader: shipped static data"));
    }

    /// <summary>
    /// Runs the routine on the coroutine scheduler, as the loader is no MonoBehaviour.
    /// </summary>
    private void F_StartCoroutine(System.Collections.IEnumerator routine)
    {
        CoroutineScheduler.Instance.StartCoroutine(routine);
    }

    /// <summary>
    /// Requests the url and calls onSuccess when it answers, onFailure when it answers with an
    /// error.
    /// </summary>
    private System.Collections.IEnumerator Ping(System.Action onSuccess, System.Action onFailure, string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
            onSuccess();
        else
            onFailure();
    }

    /// <summary>
    /// Stores the zipped static data shipped in Resources (StaticData/zipped_static_data), as
    /// base64, marks the static data loaded and calls onSaved.
    /// </summary>
    private void UpdateAndSave(System.Action onSaved)
    {
        TextAsset zipped = Resources.Load<TextAsset>(string.Format(RESOURCE_PATH_FORMAT, ZIPPED_STATIC_DATA));
        _saveStaticDataToPlayerPrefs("static_data", System.Convert.ToBase64String(zipped.bytes));
        PlayerPrefsX.SetBool(PlayerPrefsX.STATIC_DATA_LOADED_SUCESSFULLY, true);
        onSaved();
    }

    //
    // AWS SKYNEST CALLBACKS
    //

    // keep the lambda expressions static to avoid warning on iOS related to C++ not being able to cast lambdas to delegates
    private static void OnSkynestLoadSuccess(Dictionary<string, string> fileList)
    {
        // The callbacks are static and reach the loader through instance, which must be assigned
        // before any of them fires.
        instance.UpdateAndSave(() =>
        {
            instance.lastVersionDownload = "0.9.8";
            ++instance.skynestLoadsInProgress;
            instance.SetLoadResponse(true);
        });
	}

    private static void OnSkynestLoadError(string[] files, SkynestAssets.ErrorCode errorCode)
    {
        if (errorCode == SkynestAssets.ErrorCode.NO_RESPONSE) {
            // note that throwing this exception does NOT stop the LoadText loop in SkynestAssets
            //   this callback is invoked repeatedly until any response is achieved
            throw new System.Exception("The contacted server could not be accessed; check network connectivity.");
	    }
        else { // the battle occurs at layers 4-7 (should be an HTTP error)
            Debug.Log(errorCode.ToString());
            // Errors other than NO_RESPONSE end the load with success false, passing the error
            // code name as the message.
            instance.SetLoadResponse(true, false, errorCode.ToString());
	    }
    }

    // this callback sequence fires during initialization or whenever new files are available for update;
    //   thereafter it provides callbacks for individual files that are being fetched
    private static void OnSkynestLoadProgress(Dictionary<string, string> downloaded, string[] loading, double totalToDownload, double nowDownloaded)
    {
        // Exact double comparison: the body runs only when both totals match exactly, which
        // includes 0 of 0.
        if (nowDownloaded == totalToDownload) {

            // Data is applied only when "static_data" is among the downloaded keys; otherwise the
            // pending names are only logged.
            if (downloaded.ContainsKey("static_data")) {
                FileLog.Log("Skynest is DONE updating; we now have " + downloaded.Keys.Count + " pieces of static data");
                ++instance.skynestLoadsInProgress;
                instance.UpdateAndSave(() =>
                    {
                        instance.lastVersionDownload = "0.9.8";
                        instance.SetLoadResponse(true);
                    });
            }
            else {
                FileLog.Log("Skynest is DONE setting data strings up; see which ones we need to updated:");
                for (int i = 0; i<loading.Length; ++i) {
                    FileLog.Log(" update " + loading[i]);
                }
            }
        }
    }

    private void _saveStaticDataToPlayerPrefs(string key, string data)
    {
		// "static_data" is stored under ZIPPED_STATIC_DATA; every other key is stored as given.
		if (key.Equals("static_data")) {
			key = ZIPPED_STATIC_DATA;
		}

        // Written raw, so the data must already be in its stored form; off iOS the call does
        // nothing.
        PersistentDataSerialization.SetRawString(key, data);
    }

    #region ILoadable

    public void SetLoadResponse(bool loadComplete, bool success=true, string message ="")
    {

        if (loadComplete) {

            string statDataLoaded = PlayerPrefsX.GetBool (PlayerPrefsX.STATIC_DATA_LOADED_SUCESSFULLY)
                ? "true"
                : "false";

            Dictionary<string,string> attributes = new Dictionary<string, string>() {
                { "load_complete", loadComplete.ToString() },
                { "success", success.ToString() },
                { "static_data_loaded", statDataLoaded },
                { "version_download",  "0.9.8" },
                { "build_type", BUILD_TYPE }

            };


            FathomAnalytics.FireEvent("StaticDataLoadResponse", attributes);


        }

        // Clearing before the call makes each response fire at most once, and keeps a response
        // registered inside the callback from being wiped.
        LoadResponse existingLoadResponse = loadResponse;
        loadResponse = null;
        if (existingLoadResponse != null)
            existingLoadResponse.NotifyOfCompletion(loadComplete, success, message);
    }

    #endregion ILoadable
}
