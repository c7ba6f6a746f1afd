using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Drabetia.Dictation.Core.Services.Discovery
{
	/// <summary>
	/// Finds types in a set of assemblies, e.g.
	/// DiscoverTypes.FromAssemblies(assembly).Implementing&lt;IService&gt;().
	/// </summary>
	public class DiscoverTypes
	{
		private readonly IAssemblySource source;

		public DiscoverTypes(IAssemblySource source)
		{
			this.source = source;
		}

		public static DiscoverTypes FromAssemblies(params Assembly[] assemblies)
		{
			return new DiscoverTypes(new AssemblySource(assemblies));
		}

		/// <summary>
		/// The classes of the assemblies that can be used as a T.
		/// </summary>
		public IEnumerable<Type> Implementing<T>()
		{
			return source.Assemblies.SelectMany(assembly => assembly.GetTypes())
				.Where(type => type.IsClass && typeof(T).IsAssignableFrom(type));
		}
	}
}
