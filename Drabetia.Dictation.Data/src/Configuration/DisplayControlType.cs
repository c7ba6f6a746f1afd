/*
 * Bit flags naming the editor controls for a setting. Each member is a distinct power of two, so
 * values combine with bitwise OR.
 */
using System;

namespace Drabetia.Dictation.Data.Configuration
{
    [Flags]
    public enum DisplayControlType
    {
        None = 0,
        Textbox = 0x1,
        Checkbox = 0x2,
        Dropdownlist = 0x4,
        Slider = 0x8,
        Textarea = 0x10,
        ScriptXml = 0x20,
        ColorPicker = 0x40
    }
}
