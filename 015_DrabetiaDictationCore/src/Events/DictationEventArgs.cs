using System;
using System.Collections.Generic;

namespace Drabetia.Dictation.Core.Events
{
	#region ProjectionChangedEventArgs

	public delegate void ProjectionChangedEventHandler<T>(object sender, ProjectionChangedEventArgs<T> e);
	public class ProjectionChangedEventArgs<T> : EventArgs
	{
		/// <summary>
		/// The items added.
		/// </summary>
		public ICollection<T> Added { get; private set; }
		/// <summary>
		/// The items removed.
		/// </summary>
		public ICollection<T> Removed { get; private set; }
		/// <summary>
		/// The {T} of items represent the current ordered projection.
		/// </summary>
		public ICollection<T> Current { get; private set; }

		/// <summary>
		/// Initializes a new instances of <see cref="ProjectionChangedEventArgs{T}"/> class.
		/// </summary>
		/// <param name="current">The {T} of items represent the current ordered projection.</param>
		/// <param name="removed">The items removed.</param>
		/// <param name="added">The items added.</param>
		public ProjectionChangedEventArgs(ICollection<T> current = null, ICollection<T> removed = null, ICollection<T> added = null)
		{
			// Null collections become empty lists, so handlers never need null checks.
			Current = current ?? new List<T>();
			Removed = removed ?? new List<T>();
			Added = added ?? new List<T>();
		}
	}

	#endregion

	#region IndexChangedEventArgs
	/// <summary>
	/// Only the handler delegate is declared here; IndexChangedEventArgs is defined elsewhere.
	/// </summary>
	public delegate void IndexChangedEventHandler<TKey, TValue>(object sender, IndexChangedEventArgs<TKey, TValue> e);
	#endregion
}
