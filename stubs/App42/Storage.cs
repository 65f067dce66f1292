// Stand-in for the App42 (ShepHertz) SDK's Storage result: no storage service is called, so none is ever filled.
using System.Collections.Generic;

namespace com.shephertz.app42.paas.sdk.csharp.storage
{
	public class Storage
	{
		public IList<JSONDocument> GetJsonDocList()
		{
			return new List<JSONDocument>();
		}

		public class JSONDocument
		{
			public string GetJsonDoc()
			{
				return null;
			}
		}
	}
}
