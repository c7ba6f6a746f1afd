using System.Collections.Generic;

namespace Drabetia.Dictation.Data.Requests
{
  /// <summary>
  /// Client request types
  /// </summary>
  public enum LicenseRequest : int
  {
    /// <summary>
    /// Request a license
    /// </summary>
    Request = 1,

    /// <summary>
    /// Find out what license is in use
    /// </summary>
    FindInUseLicenses = 2,

    /// <summary>
    /// Release client license
    /// </summary>
    Release = 3,

    /// <summary>
    /// List license in use
    /// </summary>
    ListInUseLicenses = 4,

    /// <summary>
    /// Is License in use
    /// </summary>
    IsLicenseInUse = 5,
	/// <summary>
	/// Get in use license count
	/// </summary>
	GetInUseLicenseCount = 6,
	/// <summary>
	/// Get available licenses
	/// </summary>
	GetAvailable = 7,
	/// <summary>
	/// Get total licenses
	/// </summary>
	GetTotal = 8
  }
}
