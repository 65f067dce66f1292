// Stand-in for the App42 (ShepHertz) SDK's user result types: no user service is called, so none is ever filled.
using System.Collections.Generic;

namespace com.shephertz.app42.paas.sdk.csharp.user
{
	public class Users
	{
		public string GetUserName()
		{
			return null;
		}

		public string GetEmail()
		{
			return null;
		}

		public string GetTimeStamp()
		{
			return null;
		}

		public IList<Stock> GetStockList()
		{
			return new List<Stock>();
		}
	}

	public class Stock
	{
		public string GetValue(string key)
		{
			return null;
		}
	}
}
