// Stand-in for the App42 (Shephertz) backend SDK and server, in-process: the SDK's entry point,
// callback interface, response and exception types. Every answer is queued and handed to its
// App42CallBack from the engine's Frame event on a later frame, never inside the call.
using System;
using System.Text.Json.Nodes;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.game;
using com.shephertz.app42.paas.sdk.csharp.user;

namespace com.shephertz.app42.paas.sdk.csharp
{
	/// <summary>Receives the answer of one request: OnSuccess with the response object, or
	/// OnException with an App42Exception.</summary>
	public interface App42CallBack
	{
		void OnSuccess(object response);
		void OnException(Exception ex);
	}

	/// <summary>A failed request: the HTTP status and App42's own error code.</summary>
	public class App42Exception : Exception
	{
		int httpErrorCode;
		int appErrorCode;

		public App42Exception(string message, int httpErrorCode, int appErrorCode) : base(message)
		{
			this.httpErrorCode = httpErrorCode;
			this.appErrorCode = appErrorCode;
		}

		public int GetAppErrorCode() { return appErrorCode; }
		public int GetHttpErrorCode() { return httpErrorCode; }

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
			return new App42Exception(root.ToJsonString(App42Server.JsonText), httpErrorCode, appErrorCode);
		}
	}

	/// <summary>A successful answer; GetStrResponse is the answer as the server's JSON text.</summary>
	public class App42Response
	{
		internal bool success = true;
		internal string strResponse = "";

		internal App42Response() {}

		public bool IsResponseSuccess() { return success; }
		public string GetStrResponse() { return strResponse; }

		/// <summary>Wraps a body in the server's envelope {"app42":{"response":{"success":true, ...}}}.</summary>
		internal static string Envelope(string name, JsonNode body)
		{
			JsonObject response = new JsonObject();
			response["success"] = true;
			if (name != null)
				response[name] = body;
			JsonObject app42 = new JsonObject();
			app42["response"] = response;
			JsonObject root = new JsonObject();
			root["app42"] = app42;
			return root.ToJsonString(App42Server.JsonText);
		}
	}

	/// <summary>The SDK's entry point: keeps the keys and builds the services.</summary>
	public static class App42API
	{
		static string apiKey;
		static string secretKey;

		public static void Initialize(string apiKey, string secretKey)
		{
			App42API.apiKey = apiKey;
			App42API.secretKey = secretKey;
			App42Server.Use();
		}

		public static StorageService BuildStorageService() { return new StorageService(); }
		public static ScoreBoardService BuildScoreBoardService() { return new ScoreBoardService(); }
		public static GameService BuildGameService() { return new GameService(); }
		public static UserService BuildUserService() { return new UserService(); }
	}
}
