using System;
using System.Linq;

namespace Drabetia.Dictation.Core.TestHelpers
{
	public static class UnitTestHelper
	{
		private static readonly string[] testFrameworks =
		{
			"Microsoft.VisualStudio.QualityTools.UnitTestFramework",
			"Microsoft.VisualStudio.TestPlatform.TestFramework",
			"nunit.framework"
		};

		/// <summary>
		/// True when an MSTest or NUnit framework assembly is loaded in this AppDomain.
		/// </summary>
		public static bool IsInUnitTest
		{
			get
			{
				return AppDomain.CurrentDomain.GetAssemblies()
					.Any(assembly => testFrameworks.Any(name => assembly.FullName.StartsWith(name, StringComparison.OrdinalIgnoreCase)));
			}
		}
	}
}
