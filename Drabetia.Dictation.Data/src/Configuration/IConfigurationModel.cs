namespace Drabetia.Dictation.Data.Configuration
{
	/// <summary>
	/// Marks a configuration model.
	/// </summary>
	public interface IConfigurationModel
	{
	}
}
