using System.Collections.Generic;
using System.Reflection;

namespace Drabetia.Dictation.Core.Services.Discovery
{
	/// <summary>
	/// The assemblies to look for types in.
	/// </summary>
	public interface IAssemblySource
	{
		IEnumerable<Assembly> Assemblies { get; }
	}
}
