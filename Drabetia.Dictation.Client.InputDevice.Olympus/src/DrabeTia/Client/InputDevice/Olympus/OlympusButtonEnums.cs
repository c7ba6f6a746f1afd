namespace DrabeTia.Client.InputDevice.Olympus
{
    /// <summary>
    /// The button codes the Olympus device manager proxy reports. The codes the device library
    /// raises are its DeviceButton values (1528 Stop, 1529 Play, 1530 Rew, 1531 FF, 1532 Rec, 1539
    /// Rev, 1544-1546 foot switch Rew, Listen and FF, 1558 foot switch Record); the others are the
    /// codes of older recorder generations.
    /// </summary>
    public enum enum_buttons
    {
        eHID_HOOK_STOP = 1528,
        eHID_HOOK_PLAY = 1529,
        eHID_HOOK_REW = 1530,
        eHID_HOOK_FF = 1531,
        eDR_REC_PUSH = 1532,
        eDS_INDEX_REV = 1539,
        eRS_PEDAL_LEFT = 1544,
        eRS_PLAY_PUSH = 1545,
        eRS_PEDAL_RIGHT = 1546,
        eRS_REC_PUSH = 1558,

        eRS_STOP = 0x0100,
        eRS_PLAY_REW_PUSH = 0x0101,
        eRS_PLAY_FF_PUSH = 0x0102,
        eDS_INDEX_FF = 0x0103,
        eDS_REC_PUSH = 0x0104,
        eDS_STOP_PUSH = 0x0105
    }

    /// <summary>
    /// How a button changed: the device library's PushButton and ReleaseButton.
    /// </summary>
    public enum enum_buttons_press_types
    {
        eBUTTON_DOWN = 1,
        eBUTTON_UP = 2
    }

    /// <summary>
    /// Buttons of the controller generation before the device library.
    /// </summary>
    public enum enum_controller_buttons
    {
        CTRLBUTTON_RS_RECORD = 0x0200
    }

    /// <summary>
    /// Results and window messages of the Olympus foot switch drivers (DSSFSAPI, DSSUSBF).
    /// </summary>
    public enum OlympusButtonCodes
    {
        AOLFSAPI_USB_PNP_FS_CONNECT = 1,

        WM_DVR_PUSHCHANGE = 0x0400 + 100,

        DVR_push_PLAY_ON = 1,
        DVR_push_PLAY_OFF = 2,
        DVR_push_FF_ON = 3,
        DVR_push_FF_OFF = 4,
        DVR_push_REW_ON = 5,
        DVR_push_REW_OFF = 6
    }
}
