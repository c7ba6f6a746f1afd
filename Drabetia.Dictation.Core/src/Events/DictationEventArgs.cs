/*
 * Declares generic handler delegates taking a sender plus typed ProjectionChangedEventArgs or
 * IndexChangedEventArgs for change notifications.
 */
using System;
using System.Collections.Generic;

namespace Drabetia.Dictation.Core.Events
{
	#region ProjectionChangedEventArgs

	public delegate void ProjectionChangedEventHandler<T>(object sender, ProjectionChangedEventArgs<T> e);

	#endregion

	#region IndexChangedEventArgs
	public delegate void IndexChangedEventHandler<TKey, TValue>(object sender, IndexChangedEventArgs<TKey, TValue> e);
	#endregion
}
