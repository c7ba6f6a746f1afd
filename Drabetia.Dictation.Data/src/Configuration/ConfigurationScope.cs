using System;

namespace Drabetia.Dictation.Data.Configuration
{
	/// <summary>
	/// Represents a configuration context.
	/// </summary>
	public abstract class ConfigurationScope : IConfigurationScope
	{
		/// <summary>
		/// Gets the unique identifier of the configuration context.
		/// </summary>
		/// <value>
		/// The unique identifier of the configuration context.
		/// </value>
		public abstract Guid Id { get; }

		/// <summary>
		/// Gets or sets the name of the configuration context.
		/// </summary>
		/// <value>
		/// The name of the configuration context.
		/// </value>
		public virtual string Name { get; set; }

		/// <summary>
		/// Gets or sets the description of the configuration context.
		/// </summary>
		/// <value>
		/// The description of the configuration context.
		/// </value>
		public virtual string Description { get; set; }

		/// <summary>
		/// Gets the current value of the scope.
		/// </summary>
		/// <returns>The current value</returns>
		public virtual string GetCurrentValue()
		{
			// The base scope has no current value, so a derived scope that does not override this
			// contributes a null value when scopes are collected.
			return null;
		}

		protected bool Equals(ConfigurationScope other)
		{
			return Id.Equals(other.Id);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// The type check runs from this instance's type, so a base-type instance can equal a
			// derived one but not the reverse, making equality asymmetric across the hierarchy.
			if (!GetType().IsInstanceOfType(obj)) return false;
			return Equals((ConfigurationScope)obj);
		}

		/// <summary>
		/// Hashing only the Id keeps this consistent with Equals, which compares nothing else.
		/// </summary>
		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}
	}
}
