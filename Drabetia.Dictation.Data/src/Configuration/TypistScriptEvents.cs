/*
 * Names typist job and session events, each with a fixed Description text, and attaches a
 * localizing type converter that uses the Resources class.
 */
using System.ComponentModel;
using Drabetia.Dictation.Core.Globalization;
using Drabetia.Dictation.Data.Properties;

namespace Drabetia.Dictation.Data.Configuration
{
	[TypeConverter(typeof(LocalizableEnumConverter))]
	[ResourcesAttribute(typeof(Resources))]
	public enum TypistScriptEvents
	{
		[Description("Completing Job")]
		CompletingJob = 1,
		[Description("Incompleting Job")]
		IncompletingJob = 2,
		[Description("Logged Off")]
		LoggedOff = 3,
		[Description("Logged On")]
		LoggedOn = 4,
		[Description("Off Line")]
		OffLine = 5,
		[Description("On Line")]
		OnLine = 6,
		[Description("Start Job")]
		StartJob = 7,
		[Description("New Job Arrived")]
		NewJobArrived = 8,
		/// <summary>
		/// Numbering jumps from 8 to 41 and skips 46, so a new member needs an explicit value that
		/// clashes with none of these.
		/// </summary>
		[Description("Allocate to Typist")]
		AllocateToTypist = 41,
		[Description("Finish Correction")]
		FinishCorrection = 42,
		[Description("Moved To Local Queue")]
		MovedToLocalQueue = 43,
		[Description("Reject Job")]
		RejectJob = 44,
		[Description("Start Correction")]
		StartCorrection = 45,
		[Description("Completed Job")]
		CompletedJob = 47,
		[Description("Incompleted Job")]
		IncompletedJob = 48
	}
}
