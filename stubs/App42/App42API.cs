// Stand-in for the App42 (Shephertz) backend SDK and server, in-process: the SDK's entry point,
// callback interface, response and exception types. Every answer is queued and handed to its
// App42CallBack on a later frame (Engine.Later), never inside the call.
using System;
using System.Text.Json.Nodes;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.game;

namespace com.shephertz.app42.paas.sdk.csharp
{
	/// <summary>Receives the answer of one request: OnSuccess with the response object, or
	/// OnException with an App42Exception.</summary>
	public interface App42CallBack
	{
		void OnSuccess(object response);
		void OnException(Exception ex);
	}

	/// <summary>A failed request: App42's own error code; the message is App42's fault text.</summary>
	public class App42Exception : Exception
	{
		int appErrorCode;

		App42Exception(string message, int appErrorCode) : base(message)
		{
			this.appErrorCode = appErrorCode;
		}

		public int GetAppErrorCode() { return appErrorCode; }

		/// <summary>Builds the exception with App42's fault text as its message.</summary>
		internal static App42Exception Fault(int httpErrorCode, int appErrorCode, string message, string details)
		{
			JsonObject fault = new JsonObject();
			fault["httpErrorCode"] = httpErrorCode;
			fault["appErrorCode"] = appErrorCode;
			fault["message"] = message;
			fault["details"] = details;
			JsonObject root = new JsonObject();
			root["app42Fault"] = fault;
			return new App42Exception(root.ToJsonString(App42Server.JsonText), appErrorCode);
		}
	}

	/// <summary>A successful answer.</summary>
	public class App42Response
	{
		internal App42Response() {}
	}

	/// <summary>The SDK's entry point: builds the services (the keys are not checked).</summary>
	public static class App42API
	{
		public static void Initialize(string apiKey, string secretKey)
		{
			App42Server.Use();
		}

		public static StorageService BuildStorageService() { return new StorageService(); }
		public static ScoreBoardService BuildScoreBoardService() { return new ScoreBoardService(); }
		public static GameService BuildGameService() { return new GameService(); }
	}
}
