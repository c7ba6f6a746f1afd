namespace Drabetia.Dictation.Client.Scripts
{
	/// <summary>
	/// What the script engine knows for its forms: the user's language, set through
	/// clsWsiScripts.Language.
	/// </summary>
	internal static class Global
	{
		internal static string glb_strLanguage = "en";
	}

	/// <summary>
	/// The client calling the script engine; the typist client makes a type 2 call.
	/// </summary>
	public enum ScriptType
	{
		forWSClient = 2
	}
}
