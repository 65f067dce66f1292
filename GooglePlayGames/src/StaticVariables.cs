/*
 * Reads named string values from a JSON resource into a static dictionary and reports the load to
 * GameManager. UninterruptedLoad must run first, because it sets the instance and creates the load
 * response. LoadStaticVariables uses that response to report not done and then done. Typed
 * properties such as maxLives parse their value on each read.
 */
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// Named values set in the static variables asset, read once at start.
/// </summary>
public partial class StaticVariables : ILoadable
{
    private const string STATICVARIABLES_ASSETNAME = "static_variables";

    private static StaticVariables _instance;
	
	public const int DEFAULT_INT = unchecked((int) 0xCDCDCDCD);
	public const float DEFAULT_FLOAT = float.NaN;
	public const string DEFAULT_STRING = null;
	public const bool DEFAULT_BOOL = false;
	public const double DEFAULT_DOUBLE = double.NaN;
	
    protected static Dictionary<string, string> variables = null;
	/// <summary>
	/// Parses on every read. It throws if loading hasn't run, the entry is missing or the value is
	/// not an integer.
	/// </summary>
	public static int maxLives { get { return int.Parse(variables["maxLives"]); } }
	
	#region Load Response Logic
	private LoadResponse loadResponse;
    public void SetLoadResponse(bool loadComplete, bool success = true, string message = "")
    {
        loadResponse.singleton = this;
        loadResponse.loadSuccess = success;
        loadResponse.loadComplete = loadComplete;
        loadResponse.message = message;
        GameManager.LoadReady(loadResponse);
    }
	#endregion

	/// <summary>
	/// Reads the static variables asset and answers GameManager.
	/// </summary>
	public void UninterruptedLoad()
	{
		_instance = this;
		loadResponse = new LoadResponse();
		// Throws if the resource is missing, since the cast result is used directly.
		LoadStaticVariables(JSON.Parse((Resources.Load(STATICVARIABLES_ASSETNAME) as TextAsset).text));
	}

	static void DevPrint(string message)
	{
		Debug.Log(message);
	}

    static void LoadStaticVariables(JSONNode root)
    {
		StaticVariables._instance.SetLoadResponse(false,true,"");
		variables = new Dictionary<string, string> ();
		JSONArray sv = root ["staticVariables"] as JSONArray;
		if(sv.Count > 0)
			DevPrint("Manual Variable configuration found: ");
        int numVariables = sv.Count;
		for(int i = 0; i < numVariables; i++)
		{
			JSONNode variableNode = sv[i];
			string variableName = variableNode["name"];
			string variableValue = variableNode["value"];
			// A repeated name throws, because Dictionary.Add rejects duplicate keys.
			variables.Add(variableName,variableValue);
			DevPrint("	"+variableName+" = "+variableValue);
		}
		
		// The final message counts the entries, for example "StaticVariables: 3 variables".
		StaticVariables._instance.SetLoadResponse(true,true,"StaticVariables: " + numVariables + " variables");
    }
}
