/*
 * Identity that wraps a user login, with the same authentication type string as DictationIdentity
 * and IsAuthenticated always true.
 */
namespace Drabetia.Dictation.Data.Security
{
	using System;
	using System.Security.Principal;

	using Drabetia.Dictation.Data.Entities;

	public class UserLoginIdentity : IIdentity
	{
		private readonly UserLogin login;

		public const string DictationAuthenticationType = "Drabetia Dictation";

		public UserLoginIdentity(UserLogin login)
		{
			if (login == null) throw new ArgumentNullException("login");
			this.login = login;
			AuthenticationType = DictationAuthenticationType;
		}

		public UserLogin Login
		{
			get { return login; }
		}

		public string Name
		{
			// Formatted as facility name, login id and user type, separated by single spaces.
			get { return string.Format("{0} {1} {2}", login.Facility.Name, login.Id, login.UserType); }
		}

		public string AuthenticationType { get; private set; }

		public bool IsAuthenticated
		{
			get { return true; }
		}
	}
}
