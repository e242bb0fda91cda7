// Stand-in for the App42 cloud SDK and the game's server: ServiceAPI, the callback interface, exceptions and log.
using System;

namespace com.shephertz.app42.paas.sdk.csharp
{
	/// <summary>Every service it builds talks to the one App42Server store; the keys are not checked.</summary>
	public class ServiceAPI
	{
		public ServiceAPI(string apiKey, string secretKey)
		{
		}

		public user.UserService BuildUserService() { return new user.UserService(); }
		public storage.StorageService BuildStorageService() { return new storage.StorageService(); }
		public customcode.CustomCodeService BuildCustomCodeService() { return new customcode.CustomCodeService(); }
	}

	/// <summary>Gets a call's answer before the call returns.</summary>
	public interface App42CallBack
	{
		void OnSuccess(object response);
		void OnException(Exception e);
	}

	public class App42Exception : Exception
	{
		public App42Exception(string message) : base(message) { }
	}

	public class App42NotFoundException : App42Exception
	{
		public App42NotFoundException(string message) : base(message) { }
	}

	/// <summary>Console writes to standard error while debug is on (off at start).</summary>
	public static class App42Log
	{
		static bool debug;

		public static void SetDebug(bool isDebug) { debug = isDebug; }

		public static void Console(string message)
		{
			if (debug) System.Console.Error.WriteLine(message);
		}
	}
}
