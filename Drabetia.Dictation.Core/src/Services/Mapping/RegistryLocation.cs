using System;

namespace Drabetia.Dictation.Core.Services.Mapping
{
	/// <summary>
	/// The registry hives a map is written to and read from.
	/// </summary>
	[Flags]
	public enum RegistryLocation
	{
		None = 0,
		LocalMachine = 1,
		CurrentUser = 2,
		All = LocalMachine | CurrentUser,

		/// <summary>
		/// A key under SOFTWARE, which stands in both hives: the machine's, and the user's that
		/// the client reads back.
		/// </summary>
		LocalMachineSoftware = LocalMachine | CurrentUser
	}

	public static class RegistryLocationExtensions
	{
		/// <summary>
		/// True when every flag of location is set in value.
		/// </summary>
		public static bool Has(this RegistryLocation value, RegistryLocation location)
		{
			return (value & location) == location;
		}
	}
}
