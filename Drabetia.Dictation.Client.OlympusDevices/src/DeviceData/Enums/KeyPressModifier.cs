/*
 * Holds bit flags for key press modes: Simple is another name for PressMode, and All ORs the three
 * bits together to give 7.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;
    [ComVisible(true)]
	[Guid("E9A4B24A-3650-4EA4-9A17-D47DCC760339")]
	public enum KeyPressModifier
	{
		Unknown = 0,
		PressMode = 0x0001,
		SlideMode = 0x0002,		
		ToggelMode = 0x0004,
		Simple = PressMode,
		All = PressMode | SlideMode | ToggelMode
	}
}
