/*
 * Takes the answer to an App42 storage request. On success it logs the result and passes the text
 * of the first JSON document on for parsing; on failure it only logs the exception.
 */
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp;

public class EventsStorageCallBack : App42CallBack
{
	string result;
	
	public EventsStorageCallBack()
	{
	}
	
	public void OnSuccess ( object obj )
	{
		Debug.Log("[EventsStorageCallBack.Success] data = " + obj.ToString());
		Storage storage  = (Storage)obj;
		// Only the first document is read, and an empty list makes the indexer throw.
		ParseEventData(storage.GetJsonDocList()[0].GetJsonDoc());
	}
	
	public void OnException ( System.Exception e )
	{
		Debug.Log("[EventsStorageCallBack.Error] data = " + e.ToString());
	}
	
	private void ParseEventData(string json_string)
	{
		// With no colon, IndexOf gives -1, so the whole string is kept.
		json_string = json_string.Substring(json_string.IndexOf(':')+1);
	}
}
