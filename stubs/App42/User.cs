// Stand-in for the App42 (Shephertz) backend SDK and server, in-process: the User service, accounts
// kept in memory (name, password, email). Results arrive on a later frame.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using com.shephertz.app42.paas.sdk.csharp;

namespace com.shephertz.app42.paas.sdk.csharp.user
{
	public class User : App42Response
	{
		string userName;
		string email;

		internal User(StoredUser u)
		{
			userName = u.Name;
			email = u.Email;
			JsonObject user = new JsonObject();
			user["userName"] = userName;
			user["email"] = email;
			JsonObject users = new JsonObject();
			users["user"] = user;
			strResponse = Envelope("users", users);
		}

		public string GetUserName() { return userName; }
		public string GetEmail() { return email; }
	}

	public class UserService
	{
		internal UserService() {}

		/// <summary>Creates an account; a taken name fails with 2001.</summary>
		public void CreateUser(string userName, string password, string email, App42CallBack cb)
		{
			App42Server.Use();
			string key = userName ?? "";
			if (App42Server.Users.ContainsKey(key)) {
				App42Server.Fail(cb, App42Exception.Fault(400, 2001, "Bad Request",
					"The request parameters are invalid. Username '" + userName + "' already exists."));
				return;
			}
			StoredUser u = new StoredUser { Name = userName, Password = password, Email = email };
			App42Server.Users[key] = u;
			App42Server.Succeed(cb, new User(u));
		}

		/// <summary>Checks name and password; an unknown name or a wrong password fails with 2002.</summary>
		public void Authenticate(string userName, string password, App42CallBack cb)
		{
			App42Server.Use();
			StoredUser u;
			if (!App42Server.Users.TryGetValue(userName ?? "", out u) || u.Password != password) {
				App42Server.Fail(cb, App42Exception.Fault(404, 2002, "Not Found",
					"UserName/Password did not match. Authentication Failed."));
				return;
			}
			App42Server.Succeed(cb, new User(u));
		}

		/// <summary>Removes the account; an unknown name fails with 2000.</summary>
		public void DeleteUser(string userName, App42CallBack cb)
		{
			App42Server.Use();
			if (!App42Server.Users.Remove(userName ?? "")) {
				App42Server.Fail(cb, App42Exception.Fault(404, 2000, "Not Found",
					"User by the name '" + userName + "' does not exist."));
				return;
			}
			App42Response r = new App42Response();
			r.strResponse = App42Response.Envelope(null, null);
			App42Server.Succeed(cb, r);
		}
	}
}
