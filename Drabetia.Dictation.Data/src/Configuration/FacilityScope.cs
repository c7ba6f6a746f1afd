using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Drabetia.Dictation.Data.Configuration
{
	/// <summary>
	/// Represents a Drabetia installation.
	/// </summary>
	[DisplayName("Facility")]
	[Description("The Drabetia facility.")]
	[Guid(FacilityScopeGuid)]
	public class FacilityScope : ConfigurationScope
	{
		/// <summary>
		/// Parsed once from the constant; the Guid attribute and this value come from the same
		/// string, so they cannot disagree.
		/// </summary>
		public static readonly Guid Guid;

		/// <summary>
		/// The <see cref="Guid"/> for the scope.
		/// </summary>
		public const string FacilityScopeGuid = "f8913e0f-506b-488b-a6aa-a0d200f9f8dc";

		/// <summary>
		/// The priority of this setting in relation to others.
		/// </summary>
		public const int Priority = 10;

		static FacilityScope()
		{
			Guid = new Guid(FacilityScopeGuid);
		}

		public override Guid Id
		{
			get { return Guid; }
		}
	}
}
