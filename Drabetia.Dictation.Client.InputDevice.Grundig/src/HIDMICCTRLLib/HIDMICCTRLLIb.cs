/*
 * COM interop declarations for the HID control. They cover a barcode interface, an IDispatch event
 * interface whose MicStat call carries a status code and a text, and the managed event interface
 * and delegate that DeviceHandler's callbacks match. TypeIdentifier marks these as embedded types
 * matched by GUID and name, and DispId selects each dispatch member.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace HIDMICCTRLLib
{
	[TypeIdentifier, ComImport, Guid("8B98B5B9-98E8-4351-B2E0-C075320BA69C")]
	public interface IScanBarcode
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string ScanBarcode();

		/// <summary>
		/// DeviceHandler calls ScanBarcode only when this property equals 1.
		/// </summary>
		[DispId(3)]
		int BarcodeConnected { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)] get; }
	}
}

namespace HIDMICCTRLLib
{
	[ComImport, TypeIdentifier, Guid("DA7B8A2F-00AB-4002-9891-3E3595DFE925"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _IAdapterEvents
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void MicStat(int MicStat, [MarshalAs(UnmanagedType.BStr)] string description);
	}
}

namespace HIDMICCTRLLib
{
	[TypeIdentifier("f7fd4d5b-aee5-4575-9bee-30c451680ae2", "HIDMICCTRLLib._IAdapterEvents_Event")]
	[ComEventInterface(typeof(_IAdapterEvents), typeof(_IAdapterEvents))]
	public interface _IAdapterEvents_Event
	{
		event _IAdapterEvents_MicStatEventHandler MicStat;
	}
}

namespace HIDMICCTRLLib
{
	[TypeIdentifier("f7fd4d5b-aee5-4575-9bee-30c451680ae2", "HIDMICCTRLLib._IAdapterEvents_MicStatEventHandler")]
	public delegate void _IAdapterEvents_MicStatEventHandler(int MicStat, [MarshalAs(UnmanagedType.BStr)] string description);
}
