// Stand-in for the App42 cloud SDK and the game's server: user accounts (create and authenticate).
using System.Text.RegularExpressions;

namespace com.shephertz.app42.paas.sdk.csharp.user
{
	public class User
	{
		readonly string userName;
		readonly string email;

		internal User(string userName, string email)
		{
			this.userName = userName;
			this.email = email;
		}

		public string GetUserName() { return userName; }
		public string GetEmail() { return email; }
	}

	/// <summary>Blank or malformed arguments throw at the call; everything else answers through the callback.</summary>
	public class UserService
	{
		internal UserService()
		{
		}

		public void CreateUser(string uName, string pwd, string emailAddress, App42CallBack callBack)
		{
			CheckBlank(uName, pwd);
			if (emailAddress == null || !Regex.IsMatch(emailAddress, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
				throw new App42Exception("EmailAddress is Not Valid");
			App42Server.Call(callBack, () =>
			{
				if (App42Server.Users.ContainsKey(uName))
					throw new App42Exception("UserName '" + uName + "' already exists.");
				App42Server.Users[uName] = new App42Server.UserRecord { Password = pwd, Email = emailAddress };
				App42Server.Save();
				return new User(uName, emailAddress);
			});
		}

		/// <summary>The game signs in with the e-mail address it created the user under, so uName must be one.</summary>
		public void Authenticate(string uName, string pwd, App42CallBack callBack)
		{
			CheckBlank(uName, pwd);
			if (!Regex.IsMatch(uName, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
				throw new App42Exception("EmailAddress is Not Valid");
			App42Server.Call(callBack, () =>
			{
				App42Server.UserRecord record;
				if (!App42Server.Users.TryGetValue(uName, out record))
					throw new App42NotFoundException("UserName '" + uName + "' does not exist.");
				if (record.Password != pwd)
					throw new App42Exception("UserName and password do not match.");
				return new User(uName, record.Email);
			});
		}

		static void CheckBlank(string uName, string pwd)
		{
			if (string.IsNullOrWhiteSpace(uName)) throw new App42Exception("UserName can not be blank");
			if (string.IsNullOrWhiteSpace(pwd)) throw new App42Exception("Password can not be blank");
		}
	}
}
