/*
 * None is zero, and languages run 1 to 10 without gaps, so the next one added would be 11.
 */
using System.ComponentModel;
using Drabetia.Dictation.Core.Globalization;
using Drabetia.Dictation.Data.Properties;

namespace Drabetia.Dictation.Data.Enums
{
	[TypeConverter(typeof(LocalizableEnumConverter))]
	[ResourcesAttribute(typeof(Resources))]
	public enum Languages
	{
		None = 0,
		En = 1,
		Fr = 2,
		De = 3,
		Nl = 4,
		Da = 5,
		Sv = 6,
		Pl = 7,
		Pt = 8,
		Es = 9,
		It = 10
	}
}
