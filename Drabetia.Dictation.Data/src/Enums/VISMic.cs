/*
 * Handheld is zero, so a default VISMic selects the handheld microphone.
 */
namespace Drabetia.Dictation.Data.Enums
{
	/// <summary>
	/// VIS Microphone
	/// </summary>
	public enum VISMic
	{
		[LocalizedDisplayName("VISMicHandheld")]
		Handheld = 0,
		[LocalizedDisplayName("VISMicExternal")]
		External = 1
	}

}
