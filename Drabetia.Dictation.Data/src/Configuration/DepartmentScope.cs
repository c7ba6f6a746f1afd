using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Drabetia.Dictation.Data.Configuration
{
	/// <summary>
	/// Represents a department in a Drabetia facility.
	/// </summary>
	[Guid(DepartmentScopeGuid)]
	[DisplayName("Department")]
	[Description("A department in a Drabetia facility.")]
	public class DepartmentScope : ConfigurationScope
	{
		/// <summary>
		/// Set once in the static constructor from the constant, so every instance shares the same
		/// Id and all department scopes compare equal.
		/// </summary>
		public static readonly Guid Guid;

		/// <summary>
		/// The <see cref="Guid"/> for the scope.
		/// </summary>
		public const string DepartmentScopeGuid = "FC0B124F-F733-4B3C-8E46-A0D200F9F8DC";

		/// <summary>
		/// The priority of this setting in relation to others.
		/// </summary>
		public const int Priority = 20;

		static DepartmentScope()
		{
			Guid = new Guid(DepartmentScopeGuid);
		}

		public override Guid Id
		{
			get { return Guid; }
		}
	}
}
