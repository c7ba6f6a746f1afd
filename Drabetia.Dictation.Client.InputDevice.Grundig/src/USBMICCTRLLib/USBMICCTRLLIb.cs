/*
 * The same COM interop shapes for the USB control: the barcode interface, the MicStat dispatch
 * event interface, and its managed event interface and delegate. They reuse the HID file's
 * interface GUIDs but carry their own TypeIdentifier scope, so the two namespaces define separate
 * managed types that DeviceHandler handles through separate fields.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace USBMICCTRLLib
{
	[TypeIdentifier, ComImport, Guid("8B98B5B9-98E8-4351-B2E0-C075320BA69C")]
	public interface IScanBarcode
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string ScanBarcode();

		[DispId(3)]
		int BarcodeConnected { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)] get; }
	}
}

namespace USBMICCTRLLib
{
	[ComImport, Guid("DA7B8A2F-00AB-4002-9891-3E3595DFE925"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeIdentifier]
	public interface _IAdapterEvents
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void MicStat(int MicStat, [MarshalAs(UnmanagedType.BStr)] string description);
	}
}

namespace USBMICCTRLLib
{
	/// <summary>
	/// ComEventInterface links this managed event to the dispatch interface, so subscribing to
	/// MicStat receives the control's status calls with their code and text.
	/// </summary>
	[ComEventInterface(typeof(_IAdapterEvents), typeof(_IAdapterEvents)), TypeIdentifier("f748808d-5300-489c-8dc1-578aa5871056", "USBMICCTRLLib._IAdapterEvents_Event")]
	public interface _IAdapterEvents_Event
	{
		event _IAdapterEvents_MicStatEventHandler MicStat;
	}
}

namespace USBMICCTRLLib
{
	[TypeIdentifier("f748808d-5300-489c-8dc1-578aa5871056", "USBMICCTRLLib._IAdapterEvents_MicStatEventHandler")]
	public delegate void _IAdapterEvents_MicStatEventHandler(int MicStat, [MarshalAs(UnmanagedType.BStr)] string description);
}
