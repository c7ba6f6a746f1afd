namespace Drabetia.Dictation.Data.Configuration
{
	/// <summary>
	/// Provides services for creating <see cref="ScopeCollection"/>s.
	/// </summary>
	public class ScopeCollectionFactory : IScopeCollectionFactory
	{
		/// <summary>
		/// Collects the scopes for the instance.
		/// </summary>
		/// <returns>The scope collection.</returns>
		public ScopeCollection Collect()
		{
			var collection = new ScopeCollection();
			// Order runs from facility through department to user; each scope type has a fixed Id,
			// so adding one twice would make Add throw.
			var scopes = new ConfigurationScope[]
            {
                new FacilityScope(),
                new DepartmentScope(),
                new UserScope()
            };

			foreach (ConfigurationScope scope in scopes)
			{
				var value = scope.GetCurrentValue();
				var guid = scope.Id;
				// Each scope's current value is stored as is, so a scope without an override
				// stores null.
				collection.Add(guid, value);
			}

			return collection;
		}
	}
}
