namespace Drabetia.Hardware.Olympus.Device
{
    using System;

    /// <summary>
    /// The functions a device offers in its current mode, as bits of the cached device mode (the
    /// same bits as ModeKind).
    /// </summary>
    [Flags]
    public enum DeviceModeKind : uint
    {
        HasStorageFunction = 0x0001,
        AudiolFunction = 0x0002,
        HasHidFunction = 0x0004,
        HasCompositeFunction = 0x0008,
        ModeChanging = 0x0010
    }

    /// <summary>
    /// The modes a device can be switched to, as bits.
    /// </summary>
    [Flags]
    public enum ChangeModeKind : uint
    {
        Storage = 0x0001,
        HID = 0x0002,
        Composite = 0x0004,
        USBMassStorage = 0x0008
    }

    /// <summary>
    /// Bits of the mode a connected device reports through GetMode.
    /// </summary>
    [Flags]
    public enum DeviceMode : uint
    {
        StorageDevice = 0x0001,
        AudioDevice = 0x0002,
        HidDevice = 0x0004,
        ModeChangingDevice = 0x0010
    }

    /// <summary>
    /// The device manager's type of a device: Storage is a recorder with Olympus device
    /// information (ODI).
    /// </summary>
    public enum DeviceType : uint
    {
        Storage = 4
    }
}
