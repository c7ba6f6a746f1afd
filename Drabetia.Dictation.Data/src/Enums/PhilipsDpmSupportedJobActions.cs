/*
 * A subset of SupportedJobActions with matching numbers, so a cast keeps the name. Unlike
 * GrundigSupportedJobActions it has no Scan, and unlike VISSupportedJobActions it has no transport
 * actions.
 */
using System.ComponentModel;

using Drabetia.Dictation.Core.Globalization;
using Drabetia.Dictation.Data.Properties;

namespace Drabetia.Dictation.Data.Enums
{
  [TypeConverter(typeof(LocalizableEnumConverter))]
  [ResourcesAttribute(typeof(Resources), "SupportedJobActions")]
  public enum PhilipsDpmSupportedJobActions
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
		InsertMode = 13,
		NextJob = 14,
		CompleteJob = 15,
		JobIncomplete = 16,
		SpeechRecognition = 22,
		SRCompleteJob = 26,
  }
}
