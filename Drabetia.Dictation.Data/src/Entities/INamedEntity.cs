namespace Drabetia.Dictation.Data.Entities
{
	/// <summary>
	/// Entity with Name
	/// </summary>
	public interface INamedEntity : IEntity
	{
		/// <summary>
		/// Adds a settable display name to the integer key from IEntity.
		/// </summary>
		string Name { get; set; }
	}
}
