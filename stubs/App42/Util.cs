// Stand-in for the App42 (ShepHertz) SDK's DataCollection: extra key/value data sent with a score.
using System.Collections.Generic;

namespace com.shephertz.app42.paas.sdk.csharp.util
{
	public class DataCollection
	{
		private readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public void Put(string key, object value)
		{
			values[key] = value;
		}
	}
}
