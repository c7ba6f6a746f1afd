using System;
using System.Collections.Generic;

namespace Drabetia.Dictation.Data.Configuration
{
	/// <summary>
	/// Provides a collection of scope/value pairs.
	/// </summary>
	public class ScopeCollection : Dictionary<Guid, string>, IScopeCollection
	{
	}
}
