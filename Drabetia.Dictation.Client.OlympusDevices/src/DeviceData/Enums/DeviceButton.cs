using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	/// <summary>
	/// Device button information
	/// </summary>
    [ComVisible(true)]
	[Guid("D86D2D8D-355E-47DF-B69C-A8BDDE9A6EA7")]
	public enum DeviceButton : int
	{
		/// <summary>
		/// Status change notice
		/// </summary>
		StatusNotify = 1524,

		/// <summary>
		/// Button press message event info in broadcast event.
		/// </summary>
		ButtonMessageBase = 1527,

		/// <summary>
		/// Stop
		/// </summary>
		ButtonStop = 1528,

		/// <summary>
		/// Play
		/// </summary>
		ButtonPlay = 1529,		

		/// <summary>
		/// Rew
		/// </summary>
		ButtonRew = 1530,		

		/// <summary>
		/// Ff
		/// </summary>
		ButtonFF = 1531,		

		/// <summary>
		/// Rec
		/// </summary>
		ButtonRec = 1532,		

		/// <summary>
		/// Erase
		/// </summary>
		ButtonErase = 1533,		

		/// <summary>
		/// Index
		/// </summary>
		ButtonIndex = 1534,		

		/// <summary>
		/// Menu
		/// </summary>
		ButtonMenu = 1535,		

		/// <summary>
		/// Folder
		/// </summary>
		ButtonFolder = 1536,		

		/// <summary>
		/// Display
		/// </summary>
		ButtonDisplay = 1537,		

		/// <summary>
		/// New
		/// </summary>
		ButtonNew = 1538,		

		/// <summary>
		/// Rev
		/// </summary>
		ButtonRev = 1539,		

		/// <summary>
		/// Volume down
		/// </summary>
		ButtonVolumeDown = 1540,		

		/// <summary>
		/// Volume up
		/// </summary>
		ButtonVolumeUp = 1541,		

		/// <summary>
		/// Function A
		/// </summary>
		ButtonFuncA = 1542,		

		/// <summary>
		/// Function B
		/// </summary>
		ButtonFuncB = 1543,

		/// <summary>
		/// Foot switch Rew
		/// </summary>
		ButtonFootSwitchRew = 1544,

		/// <summary>
		/// Foot switch Listen
		/// </summary>
		ButtonFootSwitchListen = 1545,

		/// <summary>
		/// Foot switch FF
		/// </summary>
		ButtonFootSwitchFF = 1546,

		/// <summary>
		/// Function C
		/// </summary>
		ButtonFuncC = 1547,

		/// <summary>
		/// Priority
		/// </summary>
		ButtonPriority = 1548,

		/// <summary>
		/// Toggle Insert/OverWrite
		/// </summary>
		ButtonInsert = 1549,

		/// <summary>
		/// MouseL
		/// </summary>
		ButtonMouseL = 1550,

		/// <summary>
		/// MouseR
		/// </summary>
		ButtonMouseR = 1551,

		/// <summary>
		/// MouseW
		/// </summary>
		ButtonMouseW = 1552,

		/// <summary>
		/// Application
		/// </summary>
		ButtonApplication = 1553,

		/// <summary>
		/// Function D
		/// </summary>
		ButtonFuncD = 1554,

		/// <summary>
		/// Function E
		/// </summary>
		ButtonFuncE = 1555,

		/// <summary>
		/// Barcode
		/// </summary>
		ButtonBarcode = 1556,

		/// <summary>
		/// Mute
		/// </summary>
		ButtonMute = 1557,

		/// <summary>
		/// Values run without gaps from 1524 (StatusNotify) up to here. ButtonMessageBase is 1527
		/// and each button equals 1527 plus its ButtonID, e.g. Stop is 1527 + 1 = 1528 and MouseR
		/// is 1527 + 22 = 1549 + 2 = 1551 here, MouseR matching. The names diverge from ButtonID
		/// past 1547: 1548 and 1549 are Priority and Insert here, whereas ButtonID's MouseL and
		/// MouseR are 21 and 22, i.e. 1548 and 1549 by the sum. New values must not reuse any
		/// number in this range.
		/// </summary>
		ButtonFootSwitchRecord = 1558,
	}
}
