using System;

namespace Drabetia.Dictation.Data.Configuration
{
	/// <summary>
	/// Provides extension methods for scope collections.
	/// </summary>
	public static class ScopeCollectionExtensions
	{
		/// <summary>
		/// Gets the facility name from the scope collection.
		/// </summary>
		/// <param name="collection">The collection.</param>
		/// <returns>The facility name, or null if not found.</returns>
		public static string GetFacilityName(this ScopeCollection collection)
		{
			string value;
			// Looks up by the shared facility scope identifier; a missing entry and a stored null
			// both give null.
			if (collection.TryGetValue(FacilityScope.Guid, out value))
			{
				return value;
			}
			return null;
		}
	}
}
