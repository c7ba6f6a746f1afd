/*
 * Defines string constants for fields of author records, each equal to its own identifier, so code
 * need not repeat literal strings.
 */
namespace DrabeTia.Client
{
	public class AuthorTableFields
	{
		public const string A_EMAIL = "A_EMAIL";
		public const string A_FNAME = "A_FNAME";
		public const string A_ID = "A_ID";
		public const string A_NAME = "A_NAME";
		public const string A_SALUTAT = "A_SALUTAT";
		public const string A_SURNAME = "A_SURNAME";
		public const string A_TITLE = "A_TITLE";
		public const string A_MOBILE = "A_MOBILE";
		public const string A_WPHONE = "A_WPHONE";
	}
}
