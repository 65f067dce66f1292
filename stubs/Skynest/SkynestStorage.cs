// Stand-in for the Skynest SDK's cloud storage types: the result handlers, upload mode and error codes the game's storage wrapper takes.
using System.Collections.Specialized;

public static class SkynestStorage
{
	public enum StorageUploadMode
	{
	}

	public delegate void GetSuccessHandler(string key, string value);
	public delegate void GetErrorHandler(string key, SkynestStorageError error);
	public delegate void SetSuccessHandler(string key);
	public delegate void SetErrorHandler(string key, SkynestStorageError error, string localValue, string remoteValue);
	public delegate void SetFailureHandler(string key, SkynestStorageError error);
	public delegate string SetConflictHandler(string key, string localValue, string remoteValue);
	public delegate void GetByAccountIdHandler(string key, StringDictionary values);
	public delegate void GetByAccountIdErrorHandler(string key, SkynestStorageError error);
}

public enum SkynestStorageError
{
}
