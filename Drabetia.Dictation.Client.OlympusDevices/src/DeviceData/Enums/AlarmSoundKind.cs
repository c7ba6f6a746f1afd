/*
 * Names three alarm sounds, numbered 0 to 2, exposed to COM under a fixed GUID.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

    [ComVisible(true)]
	[Guid("02B1F28B-0181-4E12-BF38-9140FDB56383")]
	public enum AlarmSoundKind
	{
		Sound1 = 0,
		Sound2 = 1,
		Sound3 = 2
	}
}
