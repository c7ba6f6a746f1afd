/*
 * Holds a fixed set of assemblies given at construction and exposes them as an enumerable.
 */
using System.Collections.Generic;
using System.Reflection;

namespace Drabetia.Dictation.Core.Services.Discovery
{
	public class AssemblySource : IAssemblySource
	{
		private readonly Assembly[] assemblies;

		public AssemblySource(params Assembly[] assemblies)
		{
			this.assemblies = assemblies;
		}

		public IEnumerable<Assembly> Assemblies
		{
			get { return assemblies; }
		}
	}
}
