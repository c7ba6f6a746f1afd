/*
 * COM-visible option item data held as six arrays, each allocated with ten slots, so indexes 0–9
 * are valid on a new instance. The string arrays start filled with nulls. The enum arrays start at
 * each enum's zero value, and the byte arrays start at zeros.
 */
using System;
using System.Runtime.InteropServices;

namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    [ComVisible(true)]
    [Guid("ED769ACD-BC89-40CB-A9A2-191687E93826")]
    public class OptionItemData
    {
        [ComVisible(true)]
        public string[] labelList = new string[10];
        [ComVisible(true)]
        public OnOffSetting[] inputList = new OnOffSetting[10];
        [ComVisible(true)]
        public InputButtonDefault[] inputButtonDefaultList = new InputButtonDefault[10];
        [ComVisible(true)]
        public byte[] barcordStartDigitsList = new byte[10];
        [ComVisible(true)]
        public byte[] barcordStopDigitsList = new byte[10];
        [ComVisible(true)]
        public string[] defaultList = new string[10];
    }

}
