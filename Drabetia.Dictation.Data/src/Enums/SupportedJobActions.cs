/*
 * The full job action list, whose numbers the device-specific action enums reuse member for
 * member. Values 18 to 21 are unused, so a new member must avoid every taken number rather than
 * simply counting on.
 */
using System.ComponentModel;

using Drabetia.Dictation.Core.Globalization;
using Drabetia.Dictation.Data.Properties;

namespace Drabetia.Dictation.Data.Enums
{
	[TypeConverter(typeof(LocalizableEnumConverter))]
	[ResourcesAttribute(typeof(Resources))]
	public enum SupportedJobActions
	{
		None = 0,
		Play = 1,
		Stop = 2,
		Rewind = 3,
		Forward = 4,
		Record = 5,
		RecordInsert = 6,
		GotoEnd = 7,
		GotoStart = 8,
		SetBookmark = 9,
		PreviousBookmark = 10,
		NextBookmark = 11,
		Priority = 12,
		InsertMode = 13,
		NextJob = 14,
		CompleteJob = 15,
		JobIncomplete = 16,
		RewindPlay = 17,
		SpeechRecognition = 22,
		Scan = 23,
		SRNextField = 24,
		SRPreviousField = 25,
		SRCompleteJob = 26,
	}
}
