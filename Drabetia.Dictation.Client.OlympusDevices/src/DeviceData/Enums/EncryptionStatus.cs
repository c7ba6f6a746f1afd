/*
 * Gives the encryption state on a uint base, where 0 is NotEncrypted and is therefore the default.
 */
using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    [ComVisible(true)]
	[Guid("34E544C9-6735-4DDC-89B0-8B499F1908EB")]
    public enum EncryptionStatus : uint
    {
        NotEncrypted = 0,
        Encrypted = 1
    }
}
