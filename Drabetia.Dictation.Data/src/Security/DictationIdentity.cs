/*
 * Identity built from a dictation user, with a fixed authentication type and IsAuthenticated
 * always true.
 */
namespace Drabetia.Dictation.Data.Security
{
	using System;
	using System.Security.Principal;

	using Entities;

	public class DictationIdentity : IIdentity
	{
		private readonly string title;
		private readonly IUser user;

		public const string DictationAuthenticationType = "Drabetia Dictation";

		public DictationIdentity(IUser user)
		{
			if (user == null) throw new ArgumentNullException("user");

			this.user = user;

			// Only authors supply a title, through a cast to Author; for other users the title
			// stays null.
			if (user.UserType == UserType.Author)
				this.title = ((Author) user).Title;

			AuthenticationType = DictationAuthenticationType;
		}

		public IUser User
		{
			get { return this.user; }
		}

		public string Name
		{
			// string.Join treats null parts as empty, so a missing title leaves a leading space
			// that Trim removes.
			get { return string.Format("{3} [{0} {1}@{2}]", this.user.UserType, this.user.Id, this.user.Login.Facility.Name, string.Join(" ", this.title, this.user.FirstName, this.user.LastName).Trim()); }
		}

		public string AuthenticationType { get; private set; }

		public bool IsAuthenticated
		{
			get { return true; }
		}
	}
}
