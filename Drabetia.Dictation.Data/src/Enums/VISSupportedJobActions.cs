/*
 * A subset of SupportedJobActions with matching numbers, including Play through RecordInsert and
 * RewindPlay (17) but not Scan. Enum.GetValues returns RewindPlay after JobIncomplete, not after
 * Forward as written.
 */
using System.ComponentModel;

using Drabetia.Dictation.Core.Globalization;
using Drabetia.Dictation.Data.Properties;

namespace Drabetia.Dictation.Data.Enums
{
  [TypeConverter(typeof(LocalizableEnumConverter))]
  [ResourcesAttribute(typeof(Resources), "SupportedJobActions")]
  public enum VISSupportedJobActions
  {
    None = 0,
    Play = 1,
    Stop = 2,
    Rewind = 3,
    Forward = 4,
	RewindPlay = 17,
	Record = 5,
	RecordInsert = 6,
	GotoEnd = 7,
	GotoStart = 8,
	SetBookmark = 9,
	PreviousBookmark = 10,
	NextBookmark = 11,
	SRNextField = 24,
	SRPreviousField = 25,
	Priority = 12,
	InsertMode = 13,
	NextJob = 14,
	CompleteJob = 15,
	JobIncomplete = 16,
    SpeechRecognition = 22,
	SRCompleteJob = 26
  }
}
