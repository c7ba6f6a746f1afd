namespace Drabetia.Dictation.Core.Services.Serialization
{
	/// <summary>
	/// The section of a .config file a setting stands in; None means the map's default.
	/// </summary>
	public enum SettingScope
	{
		None,
		User,
		Application
	}
}
