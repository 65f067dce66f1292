// Stand-in for the App42 (ShepHertz) SDK's core: the callback interface, its exceptions, the log and the service builders.
using System;
using com.shephertz.app42.paas.sdk.csharp.game;
using com.shephertz.app42.paas.sdk.csharp.timer;

namespace com.shephertz.app42.paas.sdk.csharp
{
	public interface App42CallBack
	{
		void OnSuccess(object response);
		void OnException(Exception e);
	}

	public class App42Exception : Exception
	{
		public App42Exception(string reason) : base(reason)
		{
		}

		public string GetReason()
		{
			return Message;
		}
	}

	public class App42BadParameterException : App42Exception
	{
		public App42BadParameterException(string reason) : base(reason)
		{
		}
	}

	public class App42NotFoundException : App42Exception
	{
		public App42NotFoundException(string reason) : base(reason)
		{
		}
	}

	public static class App42Log
	{
		public static void Console(string message)
		{
			System.Console.WriteLine("App42: " + message);
		}
	}

	public static class App42API
	{
		public static ScoreBoardService BuildScoreBoardService()
		{
			return new ScoreBoardService();
		}
	}

	// Answers from the local clock: the current time needs no server.
	public class App42TimerService
	{
		public static App42TimerService newInstance()
		{
			return new App42TimerService();
		}

		public void GetCurrentTime(App42CallBack callBack)
		{
			App42Answer.Send(callBack, () => new Time(DateTime.UtcNow));
		}
	}

	// Requests are answered at once, in memory. The SDK calls back from its own request thread, so an
	// exception thrown inside a callback never reaches the caller of the request: it is logged instead.
	internal static class App42Answer
	{
		internal static void Send(App42CallBack callBack, Func<object> request)
		{
			object response;
			try
			{
				response = request();
			}
			catch (App42Exception e)
			{
				Deliver(() => callBack.OnException(e));
				return;
			}
			Deliver(() => callBack.OnSuccess(response));
		}

		private static void Deliver(Action answer)
		{
			try
			{
				answer();
			}
			catch (Exception e)
			{
				App42Log.Console("a callback threw " + e);
			}
		}
	}
}
