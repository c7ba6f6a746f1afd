/*
 * Declares COM interop types for a dictation device control: an enumeration of button events and
 * three callback signatures keyed by an integer device ID. Each TypeIdentifier attribute pairs a
 * type-library scope GUID with a type name, so the runtime treats the local type as equivalent to
 * other types with the same identity.
 */
namespace SpMikeCtrl { 


[System.Runtime.InteropServices.GuidAttribute("196CD9BE-01C4-4ECD-B3A4-5D855EFCF6EB")]
[System.Runtime.InteropServices.TypeIdentifierAttribute("90d8c17a-63dc-489c-9742-0eaa2f48d236", "SpMikeCtrl.spmControlDeviceEvent")]
public enum spmControlDeviceEvent
{
/// <summary>
/// From Stop onward the values come in pairs: the even value is the press and the next odd value is
/// the release, e.g. Stop is 2 and 3.
/// </summary>
spmNoEvent = 0,
spmCmdError = 1,
spmStopPressed = 2,
spmStopReleased = 3,
spmPlayPressed = 4,
spmPlayReleased = 5,
spmRecordPressed = 6,
spmRecordReleased = 7,
spmInsertPressed = 8,
spmInsertReleased = 9,
spmEOLPressed = 10,
spmEOLReleased = 11,
spmFastRewindPressed = 12,
spmFastRewindReleased = 13,
spmFastForwardPressed = 14,
spmFastForwardReleased = 15,
spmPriorityPressed = 16,
spmPriorityReleased = 17,
spmCommandPressed = 18,
spmCommandReleased = 19,
spmPlayStopTogglePressed = 20,
spmPlayStopToggleReleased = 21,
spmTriggerPressed = 22,
spmTriggerReleased = 23,
/// <summary>
/// Values are not contiguous: 24 to 33, 40 and 41 are unused, and the menu values 34 to 39 are
/// declared after the function keys.
/// </summary>
spmInstructionPressed = 42,
spmInstructionReleased = 43,
spmFunction1Pressed = 44,
spmFunction1Released = 45,
spmFunction2Pressed = 46,
spmFunction2Released = 47,
spmFunction3Pressed = 48,
spmFunction3Released = 49,
spmFunction4Pressed = 50,
spmFunction4Released = 51,
spmMenuUpPressed = 34,
spmMenuUpReleased = 35,
spmMenuDownPressed = 36,
spmMenuDownReleased = 37,
spmMenuPressed = 38,
spmMenuReleased = 39,
spmSmart1Pressed = 52,
spmSmart1Released = 53,
spmSmart2Pressed = 54,
spmSmart2Released = 55,
spmProgrammable1Pressed = 56,
spmProgrammable1Released = 57,
spmSmart3Pressed = 58,
spmSmart3Released = 59,
}

/// <summary>
/// The button callback receives the device ID and the button event from the enumeration.
/// </summary>
[System.Runtime.InteropServices.TypeIdentifierAttribute("90d8c17a-63dc-489c-9742-0eaa2f48d236", "SpMikeCtrl._DSpeechMikeControlEvents_SPMEventButtonEventHandler")]
public delegate void _DSpeechMikeControlEvents_SPMEventButtonEventHandler([System.Runtime.InteropServices.InAttribute()] int lDeviceID, [System.Runtime.InteropServices.InAttribute()] SpMikeCtrl.spmControlDeviceEvent EventId);

[System.Runtime.InteropServices.TypeIdentifierAttribute("90d8c17a-63dc-489c-9742-0eaa2f48d236", "SpMikeCtrl._DSpeechMikeControlEvents_SPMEventDeviceConnectedEventHandler")]
public delegate void _DSpeechMikeControlEvents_SPMEventDeviceConnectedEventHandler([System.Runtime.InteropServices.InAttribute()] int lDeviceID);

/// <summary>
/// The split literal joins into a single type name at compile time.
/// </summary>
[System.Runtime.InteropServices.TypeIdentifierAttribute("90d8c17a-63dc-489c-9742-0eaa2f48d236", "SpMikeCtrl._DSpeechMikeControlEvents_SPMEventDeviceDisconnectedEventH" +
    "andler")]
public delegate void _DSpeechMikeControlEvents_SPMEventDeviceDisconnectedEventHandler([System.Runtime.InteropServices.InAttribute()] int lDeviceID);

}
