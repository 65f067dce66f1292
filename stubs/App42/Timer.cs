// Stand-in for the App42 (ShepHertz) SDK's Time result, read from the local clock in UTC.
using System;

namespace com.shephertz.app42.paas.sdk.csharp.timer
{
	/// <summary>
	/// Every getter reads the one DateTime fixed when the answer was made; the zone, offset and
	/// daylight flag are constants.
	/// </summary>
	public class Time
	{
		private readonly DateTime now;

		internal Time(DateTime now)
		{
			this.now = now;
		}

		public string GetTimeZone()
		{
			return "UTC";
		}

		public string GetTimeStamp()
		{
			return now.ToString("o");
		}

		public string GetDescription()
		{
			return "Current time in UTC";
		}

		public int GetDay()
		{
			return now.Day;
		}

		public string GetDayOfWeek()
		{
			return now.DayOfWeek.ToString();
		}

		public int GetMonth()
		{
			return now.Month;
		}

		public int GetYear()
		{
			return now.Year;
		}

		public int GetHour()
		{
			return now.Hour;
		}

		public int GetMinute()
		{
			return now.Minute;
		}

		public int GetSecond()
		{
			return now.Second;
		}

		public int GetMillisecond()
		{
			return now.Millisecond;
		}

		public bool IsDst()
		{
			return false;
		}

		public int GetUtcOffset()
		{
			return 0;
		}

		public DateTime GetCurrentDate()
		{
			return now;
		}
	}
}
