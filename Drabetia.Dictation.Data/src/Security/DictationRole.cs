/*
 * Maps the three user types to role names and back; the combined constants join two role names
 * with a comma.
 */
namespace Drabetia.Dictation.Data.Security
{
	using System;

	using Drabetia.Dictation.Data.Entities;

	public static class DictationRole
	{
		public const string Typist = "Typist";
		public const string Author = "Author";
		public const string Manager = "Manager";
		/// <summary>
		/// ToUserType rejects these combined strings, because it matches single names only.
		/// </summary>
		public const string TypistOrManager = Typist + "," + Manager;
		public const string AuthorOrTypist = Author + "," + Typist;

		public static string FromUserType(UserType userType)
		{
			switch (userType)
			{
				case UserType.Author:
					return Author;
				case UserType.Typist:
					return Typist;
				case UserType.Manager:
					return Manager;
				default:
					throw new ArgumentOutOfRangeException("userType");
			}
		}

		public static UserType ToUserType(string role)
		{
			// Matching ignores case; a null or unknown role falls through every check and throws.
			if (Typist.Equals(role, StringComparison.OrdinalIgnoreCase))
				return UserType.Typist;

			if (Author.Equals(role, StringComparison.OrdinalIgnoreCase))
				return UserType.Author;

			if (Manager.Equals(role, StringComparison.OrdinalIgnoreCase))
				return UserType.Manager;

			throw new ArgumentOutOfRangeException("role");
		}
	}
}
