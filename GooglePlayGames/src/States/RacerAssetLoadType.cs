namespace States
{
	/// <summary>
	/// How far a racer's asset bundle has been loaded; RacerFactory unloads bundles up to a given
	/// kind.
	/// </summary>
	public enum RacerAssetLoadType
	{
	}
}
