/*
 * Player actions are numbered separately from SupportedJobActions: here Stop is 1 and Play is 2,
 * the reverse of that enum. Casting SupportedActions.Play to SupportedJobActions therefore yields
 * Stop, so convert between them by name.
 */
using System.ComponentModel;

using Drabetia.Dictation.Core.Globalization;

namespace Drabetia.Dictation.Data.Enums
{
	/// <summary>
	/// Player supported actions types
	/// </summary>
	public enum SupportedActions {
		/// <summary>
		/// None has no display attributes while NotSet (10) carries its own, so the two are
		/// distinct values that callers must tell apart.
		/// </summary>
		None = 0,
		[LocalizedDisplayName("SupportedActionsStop"), Description("Stop")]
		Stop = 1,
		[LocalizedDisplayName("SupportedActionsPlay"), Description("Play")]
		Play = 2,
		[LocalizedDisplayName("SupportedActionsPause"), Description("Pause")]
		Pause = 3,
		[LocalizedDisplayName("SupportedActionsResume"), Description("Resume")]
		Resume = 4,
		[LocalizedDisplayName("SupportedActionsFastRewind"), Description("FastRewind")]
		FastRewind = 5,
		[LocalizedDisplayName("SupportedActionsFastForward"), Description("FastForward")]
		FastForward = 6,
		[LocalizedDisplayName("SupportedActionsStepForward"), Description("StepForward")]
		StepForward = 7,
		[LocalizedDisplayName("SupportedActionsRecord"), Description("Record")]
		Record = 8,
		[LocalizedDisplayName("SupportedActionsStepRewind"), Description("StepRewind")]
		StepRewind = 9,
		[LocalizedDisplayName("SupportedActionsNotSet"), Description("NotSet")]
		NotSet = 10
	}
}
