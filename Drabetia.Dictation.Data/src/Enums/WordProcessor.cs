/*
 * Each member pairs a fixed English Description with a LocalizedDisplayName key formed as
 * WordProcessor plus the member name. None is zero, so a default value selects no word processor.
 */
using System.ComponentModel;
using Drabetia.Dictation.Core.Globalization;
using Drabetia.Dictation.Data.Properties;

namespace Drabetia.Dictation.Data.Enums
{
	/// <summary>
	/// Type of WordProcessor
	/// </summary>
	[TypeConverter(typeof(LocalizableEnumConverter))]
	[ResourcesAttribute(typeof(Resources))]
	public enum WordProcessor
	{
		[Description("None"), LocalizedDisplayName("WordProcessorNone")]
		None = 0,
		[Description("Microsoft Word Basic"), LocalizedDisplayName("WordProcessorMicrosoftWordBasic")]
		MicrosoftWordBasic = 1,
		[Description("OpenOffice Basic"), LocalizedDisplayName("WordProcessorOpenOfficeBasic")]
		OpenOfficeBasic = 2
	}
}
