namespace Drabetia.Dictation.Data.Configuration
{
	/// <summary>
	/// A collection of scope/value pairs.
	/// </summary>
	public interface IScopeCollection
	{
	}
}
