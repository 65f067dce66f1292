namespace BaseUtils
{
	/// <summary>
	/// What the game knows of the player's account: the activation state (a self-activating user
	/// unless set otherwise), the preference key of the bought currency bundle, the attribution
	/// event names and the Skynest monster level.
	/// </summary>
	public static class UserData
	{
		public enum ActivationState
		{
			SelfActivatingUser
		}

		public const string UserPurchasedHCBundle = "UserPurchasedHCBundle";
		public const string AmazonTopCharts_CaptainsPath = "AmazonTopCharts_CaptainsPath";
		public const string AmazonTopCharts_MonsterLevel = "AmazonTopCharts_MonsterLevel";
		public const string GetSkynestMonsterLevel = "0";

		public static ActivationState CurrentActivationState;
	}
}
