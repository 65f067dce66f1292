/// <summary>
/// Event parameters naming the URL of an asset bundle that finished downloading.
/// </summary>
public class BundleDownloadCompletionParamInfo : EventParamsInfo
{
	public string url;
}
