namespace SimpleJSON
{
	// Read in place of an absent key or index: equals null, reads as empty text or 0, and gives
	// empty containers, so chained reads such as node["a"]["b"].AsInt need no checks.
	internal sealed class JSONMissing : JSONNode
	{
		public override JSONArray AsArray
		{
			get { return new JSONArray(); }
		}

		public override JSONClass AsObject
		{
			get { return new JSONClass(); }
		}
	}
}
