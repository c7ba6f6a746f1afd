/*
 * A subset of SupportedJobActions in which each member keeps the same number, so a cast to
 * SupportedJobActions keeps the name; InsertMode, Scan and the transport actions are absent.
 */
using System.ComponentModel;

using Drabetia.Dictation.Core.Globalization;
using Drabetia.Dictation.Data.Properties;

namespace Drabetia.Dictation.Data.Enums
{
  [TypeConverter(typeof(LocalizableEnumConverter))]
  [ResourcesAttribute(typeof(Resources), "SupportedJobActions")]
  public enum GrundigDigtaSupportedJobActions
  {
		None = 0,
		GotoEnd = 7,
		GotoStart = 8,
		SetBookmark = 9,
		PreviousBookmark = 10,
		NextBookmark = 11,
		SRNextField = 24,
		SRPreviousField = 25,
		Priority = 12,
		NextJob = 14,
		CompleteJob = 15,
		JobIncomplete = 16,
		SpeechRecognition = 22,
		SRCompleteJob = 26,
  }
}
