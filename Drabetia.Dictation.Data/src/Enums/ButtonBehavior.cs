/*
 * This is a Flags enum whose members are distinct bits, so behaviors combine: Toggle | Momentary
 * is 6, and None (0) means no bit is set.
 */
using System;

namespace Drabetia.Dictation.Data.Enums
{
	[Flags]
	public enum ButtonBehavior
	{
		None = 0,
		[LocalizedDisplayName("ButtonBehaviorTrigger"), System.ComponentModel.Description("Trigger")]
		Trigger = 1,
		[LocalizedDisplayName("ButtonBehaviorToggle"), System.ComponentModel.Description("Toggle")]
		Toggle = 2,
		[LocalizedDisplayName("ButtonBehaviorMomentary"), System.ComponentModel.Description("Momentary")]
		Momentary = 4
	}
}
