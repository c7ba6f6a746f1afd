/*
 * Handheld is zero, so a default VISSpeaker selects Handheld; Base is the third option, 2.
 */
namespace Drabetia.Dictation.Data.Enums
{
	/// <summary>
	/// VIS speaker
	/// </summary>
	public enum VISSpeaker
	{
		[LocalizedDisplayName("VISSpeakerHandheld")]
		Handheld = 0,
		[LocalizedDisplayName("VISSpeakerExternal")]
		External = 1,
		[LocalizedDisplayName("VISSpeakerBase")]
		Base = 2
	}

}
