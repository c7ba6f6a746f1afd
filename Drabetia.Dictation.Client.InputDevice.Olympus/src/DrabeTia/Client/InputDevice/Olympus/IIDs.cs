/*
 * Drives a foot switch through the native DSSFSAPI and DSSUSBF libraries and turns its key
 * messages into the host's button events. OlympusComIds only holds Guid values for interfaces,
 * classes and the type library of OlyAudComLib. When the driver starts, SerialDeviceHandler checks
 * for a connected switch; if one is found, it runs a hidden InvisibleForm on a thread-pool thread
 * with its own message loop. The form opens the serial or USB switch against its window handle,
 * and its WndProc passes each WM_DVR_PUSHCHANGE to OnButtonChange. OnButtonChange maps the key to
 * an IDeviceButton, filters overlapping presses and raises down, up and pressed events, with
 * HardwareIsAuthor changing the mapping of four keys.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using OlyAudComLib;
using Drabetia.Client.Services.Composition;
using Drabetia.Client.Services.InputDevice;
using DrabeTia.Client.InputDevice.Handler;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.InputDevice.Olympus
{
	/// <summary>
	/// Each field is a static field rather than a constant because Guid has no constant form. Each
	/// value is built from a leading 32-bit part, two 16-bit parts and eight trailing bytes, in the
	/// order the Guid constructor takes them.
	/// </summary>
	internal class OlympusComIds
	{		
		/// <summary>
		/// All members are static, so an instance carries no state.
		/// </summary>
		public OlympusComIds()
		{
			
		}

		public static Guid IID_IOADevice = new Guid(2179064291u, 51864, 16489, 186, 158, 164, 57, 212, 201, 97, 72);

		public static Guid IID_IOADeviceManager = new Guid(3555421221u, 9321, 16698, 191, 74, 185, 78, 123, 131, 145, 193);

		public static Guid IID_IOARmDevice = new Guid(472235014u, 38141, 16817, 157, 178, 185, 49, 8, 71, 204, 212);

		/// <summary>
		/// Literals without the u suffix fit in int and short, so they select the Guid(int, short,
		/// short, byte...) overload, which gives the same bytes as the uint overload for these
		/// positive values.
		/// </summary>
		public static Guid IID_IOARmDevice2 = new Guid(513641645, 24779, 17843, 142, 122, 83, 161, 55, 78, 34, 88);

		public static Guid IID_IOARmSettings = new Guid(924013139u, 63082, 17095, 156, 237, 57, 246, 9, 20, 131, 176);

		public static Guid IID_IOARmSettings2 = new Guid(815667424u, 43955, 19067, 177, 76, 202, 73, 44, 235, 244, 168);

		public static Guid IID_IOARmCapabilities = new Guid(1887524419u, 45588, 17891, 180, 244, 159, 103, 183, 123, 180, 5);

		public static Guid IID_IOARmCapabilities2 = new Guid(1940772428u, 40768, 19490, 164, 76, 79, 111, 227, 209, 57, 225);

		public static Guid IID_IOAFsDevice = new Guid(3621133481u, 13700, 17997, 130, 148, 99, 252, 91, 97, 140, 105);

		public static Guid IID_IOAFsDevice2 = new Guid(642192224u, 60408, 17781, 184, 18, 99, 140, 70, 66, 75, 157);

		public static Guid IID_IOAFile = new Guid(371513585, 3433, 16654, 139, 73, 223, 137, 87, 91, 124, 252);

		public static Guid IID_IOADeviceFile = new Guid(3308097610u, 32627, 17696, 185, 216, 93, 168, 89, 90, 111, 157);

		public static Guid IID_IOAEnumDvrFile = new Guid(1843568019, 26512, 19900, 158, 20, 185, 35, 166, 250, 118, 113);

		public static Guid IID_IOADvrDevice = new Guid(2061262641u, 35526, 16734, 143, 12, 77, 98, 198, 218, 166, 8);

		public static Guid IID_IOADvrSettings = new Guid(2534840679u, 35631, 18470, 151, 162, 250, 165, 100, 241, 172, 20);

		public static Guid IID_IOADvrCapabilities = new Guid(3719129729u, 15985, 16804, 171, 211, 8, 8, 115, 254, 81, 208);

		public static Guid IID_IOAProgressEvent = new Guid(444442723u, 45920, 18878, 154, 6, 63, 47, 191, 208, 164, 49);

		public static Guid IID_IOASequentialPcmStream = new Guid(591765104, 3190, 18805, 169, 138, 214, 139, 223, 46, 165, 14);

		public static Guid IID_IOAFileControl = new Guid(3197755184u, 26710, 18175, 162, 241, 208, 205, 139, 204, 200, 251);

		public static Guid IID_IOAFirmwareUpdate = new Guid(3514358664u, 29455, 18747, 138, 197, 187, 209, 177, 23, 170, 95);

		public static Guid IID_IOAKeyboardFunctionSettings = new Guid(1427503897u, 41006, 19484, 135, 124, 61, 125, 94, 177, 128, 216);

		public static Guid IID_IOAFsCapabilities = new Guid(397704587, 26964, 16915, 174, 184, 6, 240, 129, 189, 231, 176);

		public static Guid LIBID_OlyAudComLib = new Guid(1983462087, 30502, 19850, 175, 191, 161, 253, 193, 81, 31, 241);

		public static Guid DIID_IOADeviceEvent = new Guid(2038141496, 1084, 17715, 163, 147, 0, 195, 217, 91, 217, 201);

		public static Guid DIID_IOAButtonEvent = new Guid(1522945623, 19764, 17085, 187, 236, 205, 176, 126, 72, 249, 246);

		public static Guid CLSID_OADeviceManager = new Guid(2714076510u, 773, 17096, 172, 244, 153, 157, 49, 170, 243, 137);

		public static Guid CLSID_OADevice = new Guid(2867159434u, 14453, 19441, 179, 189, 40, 123, 144, 70, 184, 211);

		public static Guid CLSID_OARmDevice = new Guid(1061771790u, 51170, 17621, 159, 57, 44, 244, 209, 178, 17, 243);

		public static Guid CLSID_OARmSettings = new Guid(2850947588u, 45346, 18424, 148, 240, 164, 30, 123, 81, 145, 121);

		public static Guid CLSID_OARmCapabilities = new Guid(3304994034u, 47832, 18255, 155, 227, 111, 171, 77, 228, 66, 123);

		public static Guid CLSID_OAFsDevice = new Guid(2263152957u, 41370, 19946, 172, 120, 138, 224, 142, 208, 89, 193);

		public static Guid CLSID_OADvrDevice = new Guid(4111548044u, 16980, 16951, 162, 6, 242, 16, 17, 19, 238, 15);

		public static Guid CLSID_OADvrSettings = new Guid(3802486246u, 15117, 17375, 137, 91, 231, 223, 31, 214, 226, 97);

		public static Guid CLSID_OADvrCapabilities = new Guid(3645671762u, 49817, 16816, 129, 229, 149, 184, 139, 55, 75, 253);

		public static Guid CLSID_OAFile = new Guid(58282389u, 35259, 17851, 151, 64, 239, 196, 24, 65, 75, 112);

		public static Guid CLSID_OAProgressEvent = new Guid(1186696709, 16297, 19210, 167, 142, 149, 151, 203, 193, 167, 62);

		public static Guid CLSID_OASequentialPcmStream = new Guid(365884940u, 50615, 17074, 149, 29, 45, 56, 139, 237, 198, 208);

		public static Guid CLSID_OAFileControl = new Guid(3960383849u, 13926, 18190, 169, 61, 129, 190, 208, 217, 28, 108);

		public static Guid CLSID_OADeviceFile = new Guid(1355487657, 16688, 19887, 129, 97, 56, 28, 82, 109, 182, 203);

		public static Guid CLSID_OAFirmwareUpdate = new Guid(2797967327u, 44222, 20045, 183, 71, 20, 176, 121, 46, 28, 20);

		public static Guid CLSID_OAEnumDvrFile = new Guid(3702706845u, 36127, 20321, 128, 201, 193, 62, 166, 4, 38, 173);

		public static Guid CLSID_OAKeyboardFunctionSettings = new Guid(3800911542u, 63587, 18657, 130, 118, 230, 44, 162, 174, 69, 217);

		public static Guid CLSID_OAFsCapabilities = new Guid(1561383466u, 46237, 17656, 189, 4, 96, 96, 13, 130, 117, 161);
	}

	/// <summary>
	/// The model string given to SupportsController is repeated literally in DeviceEnumeration and
	/// OlympusDeviceConnected, so renaming it means changing all three places.
	/// </summary>
	[AddIn("Olympus DirectRec Serial", typeof(IControllerHandler), Publisher = "Drabetia Inc. Ltd.", Version = "0.1.0.0", Description = "The device handler for Olympus DirectRec controllers.")]
	[SupportsController("Serial FootSwitch RS Series", "{C7DEA8C1-F125-45ba-B736-8202318C9068}")]
	public class SerialDeviceHandler : DeviceHandlerBase
	{
		/// <summary>
		/// Has the same signature as OnButtonDown and OnButtonUp, so OnButtonChange can pick one
		/// from the event code and call it after the shared filtering.
		/// </summary>
		private delegate void ButtonHandler(PhysicalDevice device, IDeviceButton button);
		/// <summary>
		/// Assigned on the pool thread in Start and read from OnDispose on another thread; it stays
		/// null until Start has run.
		/// </summary>
		private InvisibleForm frm;
		/// <summary>
		/// Set only by HardwareIsAuthor and never cleared, so once set, the Play, Rev, Ff and Rec
		/// keys stay mapped to B2, B3, B1 and B4.
		/// </summary>
		private bool isAuthor = false;

		/// <summary>
		/// Only a CheckFootSwitch result equal to the connect code starts the form, so with no
		/// switch present at start no window or message loop is created.
		/// </summary>
		protected override void OnInitializeDriver()
		{
			Logger.Debug("Initializing Olympus Serial DeviceHandler");

			byte bflags;
			int result = CheckFootSwitch(out bflags);
			Logger.Debug("CheckFootSwitch = {0}", result);
			if (result == (int)OlympusButtonCodes.AOLFSAPI_USB_PNP_FS_CONNECT)
			{
				// Application.Run blocks its thread until the form closes, so Start is handed to a
				// pool thread rather than run on the caller's thread.
				System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(Start));
			}
		}

		void Start(object o)
		{
			// The form is built on this thread, so its window, its WndProc and every
			// OnButtonChange call it makes run here.
			frm = new InvisibleForm(this);
			System.Windows.Forms.Application.Run(frm);
			// Application.Run returns only after the form has closed, so this message is logged at
			// shutdown.
			Logger.Debug("Hidden Window Started.");
		}

		protected override IEnumerable<PhysicalDevice> DeviceEnumeration
		{
			// Because this getter is an iterator, CheckFootSwitch runs each time the sequence is
			// enumerated, not when the property is read. It yields at most one device, always with
			// id 0.
			get
			{
				byte bflags ;
				int result = CheckFootSwitch(out bflags);
				Logger.Debug("CheckFootSwitch = {0}", result);
				if (result == (int)OlympusButtonCodes.AOLFSAPI_USB_PNP_FS_CONNECT)
				{
					yield return new PhysicalDevice(0, FindModelId("Serial FootSwitch RS Series"), "Serial FootSwitch RS Series");
				}
			}
		}

		/// <summary>
		/// Covers both mappings in OnButtonChange: the transport buttons used normally and B1 to B4
		/// used when isAuthor is set.
		/// </summary>
		protected override void OnInitializeDevice(PhysicalDevice device)
		{
			device.InitializeButton(BUTTON_PLAY, ONDOWNANDONUP);
			device.InitializeButton(BUTTON_FASTFORWARD, ONDOWNANDONUP);
			device.InitializeButton(BUTTON_REWIND, ONDOWNANDONUP);
			device.InitializeButton(BUTTON_RECORD, ONDOWNANDONUP);

			device.InitializeButton(BUTTON_B1, ONDOWNANDONUP);
			device.InitializeButton(BUTTON_B2, ONDOWNANDONUP);
			device.InitializeButton(BUTTON_B3, ONDOWNANDONUP);
			device.InitializeButton(BUTTON_B4, ONDOWNANDONUP);
		}

		protected override void OnDispose()
		{
			// The window belongs to the pool thread, so it is closed through its own message loop.
			InvisibleForm f = frm;
			// BeginInvoke needs a created handle, so a form whose window is not up yet is left
			// alone. Once Close runs on the form's thread, Application.Run in Start returns and
			// the form's Dispose closes the native connections.
			if (f != null && f.IsHandleCreated)
				f.BeginInvoke(new System.Windows.Forms.MethodInvoker(f.Close));
		}

		/// <summary>
		/// Called from OnButtonChange when no device is known. If the switch reports the connect
		/// code, it raises a connection for a new device with id 0.
		/// </summary>
		private void OlympusDeviceConnected()
		{
			byte bflags;
			int result = CheckFootSwitch(out bflags);
			Logger.Debug("CheckFootSwitch = {0}", result);
			if (result == (int)OlympusButtonCodes.AOLFSAPI_USB_PNP_FS_CONNECT)
			{
				ControllerDeviceConnectionEventArgs e = new ControllerDeviceConnectionEventArgs(new PhysicalDevice(0, FindModelId("Serial FootSwitch RS Series"), "Serial FootSwitch RS Series"));
				OnDeviceConnected(e);
			}
		}

		/// <summary>
		/// Runs on the form's thread. It makes sure a device exists, picks the handler from the
		/// event code, maps the key to a button, drops the event while another button is held, and
		/// then invokes the handler.
		/// </summary>
		public void OnButtonChange(uint Param1, uint Param2, uint Param3)
		{
			//Param1 = button id, Param2 = event, Param3 device id
			if (Devices.Count == 0)
			{
				OlympusDeviceConnected();
				// The second check drops the event when raising the connection still left Devices
				// empty.
				if (Devices.Count == 0) return;
			}
			Logger.Debug("Button State Changed.");

			// Falls back to the first device when the id is not found; WndProc always passes 0
			// here.
			PhysicalDevice d = (PhysicalDevice)FindDeviceById<uint>(Param3) ?? Devices[0];
			ButtonHandler handler;
			// Any event other than down or up returns here without touching button state.
			switch (Param2)
			{
				case (int)oaButtonEvent.oaButtonEvent_ButtonDown:
					handler = OnButtonDown;
					break;
				case (int)oaButtonEvent.oaButtonEvent_ButtonUp:
					handler = OnButtonUp;
					break;
				default:
					Logger.Debug("Not buttondown/buttonup, returning.");
					return;
			}
			IDeviceButton btn = null;
			// Example: WndProc turns DVR_push_FF_ON into oaButtonID_Ff with ButtonDown, which
			// gives BUTTON_FASTFORWARD, or BUTTON_B1 when isAuthor is set.
			switch (Param1)
			{
				case (int)oaButtonID.oaButtonID_Stop:
					btn = BUTTON_STOP;
					break;
				case (int)oaButtonID.oaButtonID_Play:
					Logger.Debug("PLAY BUTTON");
					if (isAuthor)
						btn = BUTTON_B2;
					else
						btn = BUTTON_PLAY;

					break;
				case (int)oaButtonID.oaButtonID_Rev:
					Logger.Debug("REV BUTTON");
					if (isAuthor)
						btn = BUTTON_B3;
					else
						btn = BUTTON_REWIND;
					break;
				case (int)oaButtonID.oaButtonID_Ff:
					Logger.Debug("FF BUTTON");
					if (isAuthor)
						btn = BUTTON_B1;
					else
						btn = BUTTON_FASTFORWARD;
					break;
				case (int)oaButtonID.oaButtonID_Rec:
					Logger.Debug("REC BUTTON.");
					if (isAuthor)
						btn = BUTTON_B4;
					else
						btn = BUTTON_RECORD;
					break;
				case (int)oaButtonID.oaButtonID_Mark:
					btn = BUTTON_INSERT;
					break;
				case (int)oaButtonID.oaButtonID_Post:
					btn = BUTTON_NEW;
					break;
				case (int)oaButtonID.oaButtonID_Index:
					btn = BUTTON_BOF;
					break;
				// The Fs key ids map to transport buttons whether or not isAuthor is set.
				case (int)oaButtonID.oaButtonID_FsRew:
					btn = BUTTON_REWIND;
					break;
				case (int)oaButtonID.oaButtonID_FsPlay:
					btn = BUTTON_PLAY;
					break;
				case (int)oaButtonID.oaButtonID_FsFf:
					btn = BUTTON_FASTFORWARD;
					break;
				default:
					Logger.Debug("No Button Mapping, returning.");
					return;
			}
			// A different held button blocks this event, whether it is a down or an up. Example:
			// while Play is held and FF is pressed, FF's down returns here, and so does FF's up as
			// long as Play is still held.
			foreach (IDeviceButton button in d.Buttons)
			{
				if (d.IsDepressed(button))
				{
					if (button != btn)
						return;	//for the serial hand controller, only allow one button press ot be handled, like F.I.FO messaging queue
				}
			}
			
			Logger.Debug("Invoking Handler");
			// A release is dropped when its button is not marked as depressed, so OnButtonUp never
			// runs for such a button.
			if (handler == OnButtonUp && !d.IsDepressed(btn)) return;
			handler.Invoke(d, btn);
			
			// Delegate equality compares target and method, so this picks out the release path; a
			// complete press is reported only after its up has been handled.
			if (handler == OnButtonUp)
				OnButtonPressed(d, btn);
		}

		#region API
		/// <summary>
		/// Fills bFlags and returns a status code that callers compare with
		/// AOLFSAPI_USB_PNP_FS_CONNECT; OnLoad reads bFlags to choose between opening the USB and
		/// the serial switch.
		/// </summary>
		[DllImport("DSSFSAPI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CheckFootSwitch", SetLastError = false)]
		private static extern int CheckFootSwitch(out byte bFlags);
		#endregion

		#region InvisibleForm : Form
		/// <summary>
		/// Hidden window that supplies a handle for the native open calls and receives their
		/// messages, which it forwards to the handler it keeps in dh.
		/// </summary>
		class InvisibleForm : System.Windows.Forms.Form
		{
			SerialDeviceHandler dh;

			/// <summary>
			/// The serial calls come from DSSFSAPI.dll and the USB calls from DSSUSBF.dll, all with
			/// the cdecl convention; the two open calls take this window's handle.
			/// </summary>
			[DllImport("DSSFSAPI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "OpenRSFootSW")]
			private static extern int OpenRSFootSW(IntPtr hwHandle);
			[DllImport("DSSFSAPI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CloseRSFootSW")]
			private static extern int CloseRSFootSW();
			[DllImport("DSSUSBF.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetFootSWStatus")]
			private static extern int GetFootSWStatus();
			[DllImport("DSSUSBF.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetFootSWInfo")]
			private static extern int GetFootSWInfo(out int val);
			[DllImport("DSSUSBF.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "OpenUSBFootSW")]
			private static extern int OpenUSBFootSW(IntPtr handle, int dwNumber);
			[DllImport("DSSUSBF.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CloseUSBFootSW")]
			private static extern int CloseUSBFootSW(int dwNumber);

			public InvisibleForm(SerialDeviceHandler dh)
			{
				this.dh = dh;
			}
			protected override System.Windows.Forms.CreateParams CreateParams
			{
				get
				{
					// Visible is cleared whenever the window parameters are built, so the form run
					// by Application.Run is never shown; only its handle and message loop are
					// used.
					Visible = false;
					return base.CreateParams;
				}
			}
			/// <summary>
			/// Runs once the handle exists, which the open calls need. The CheckFootSwitch result
			/// is only logged here; bflags alone picks the path.
			/// </summary>
			protected override void OnLoad(EventArgs e)
			{
				base.OnLoad(e);
				byte bflags;
				int result = SerialDeviceHandler.CheckFootSwitch(out bflags);
				Logger.Debug("CheckFootSwitch = {{{0}}} {1}", result, (OlympusButtonCodes)result);
				if (bflags == 0)		//normal mode
				{
					int val ;
					result = GetFootSWInfo(out val);
					Logger.Debug("GetFootSWInfo ResultCode = {{{0}}} {1} iCountOfUsb={2}", result, (OlympusButtonCodes)result, val);
					// With a count of zero or less, neither switch is opened.
					if (val > 0)
					{
						result = OpenUSBFootSW(this.Handle, 0);
						Logger.Debug("OpenUSBFootSW ResultCode = {{{0}}} {1}", result, (OlympusButtonCodes)result);
					}
				}
				else
				{
					// Any nonzero bflags takes the serial path.
					result = OpenRSFootSW(this.Handle);
					Logger.Debug("OpenRSFootSW ResultCode = {{{0}}} {1}", result, (OlympusButtonCodes)result);
				}
			}
			protected override void Dispose(bool disposing)
			{
				// CloseRSFootSW runs whichever path OnLoad took. The USB switch is closed on
				// number 0 only when GetFootSWStatus returns something other than the connect
				// code.
				base.Dispose(disposing);
				CloseRSFootSW();
				int val = GetFootSWStatus();
				if (val != (int)OlympusButtonCodes.AOLFSAPI_USB_PNP_FS_CONNECT)
				{
					CloseUSBFootSW(0);
				}
			}
			protected override void WndProc(ref System.Windows.Forms.Message m)
			{
				// Only WM_DVR_PUSHCHANGE is handled here, and it is not passed on to the base. Its
				// WParam carries one of six push codes, and each becomes a down or an up for Play,
				// Ff or Rev with device id 0.
				switch ((OlympusButtonCodes)m.Msg)
				{
					case OlympusButtonCodes.WM_DVR_PUSHCHANGE:
						{
							Logger.Debug("WndProc WM_DVR_PUSHCHANGE");
							switch ((OlympusButtonCodes)m.WParam.ToInt32())
							{
								case OlympusButtonCodes.DVR_push_PLAY_ON:
									dh.OnButtonChange((uint)oaButtonID.oaButtonID_Play, (uint)oaButtonEvent.oaButtonEvent_ButtonDown, 0);
									break;
								case OlympusButtonCodes.DVR_push_PLAY_OFF:
									dh.OnButtonChange((uint)oaButtonID.oaButtonID_Play, (uint)oaButtonEvent.oaButtonEvent_ButtonUp, 0);
									break;
								case OlympusButtonCodes.DVR_push_FF_ON:
									dh.OnButtonChange((uint)oaButtonID.oaButtonID_Ff, (uint)oaButtonEvent.oaButtonEvent_ButtonDown, 0);
									break;
								case OlympusButtonCodes.DVR_push_FF_OFF:
									dh.OnButtonChange((uint)oaButtonID.oaButtonID_Ff, (uint)oaButtonEvent.oaButtonEvent_ButtonUp, 0);
									break;
								case OlympusButtonCodes.DVR_push_REW_ON:
									dh.OnButtonChange((uint)oaButtonID.oaButtonID_Rev, (uint)oaButtonEvent.oaButtonEvent_ButtonDown, 0);
									break;
								case OlympusButtonCodes.DVR_push_REW_OFF:
									dh.OnButtonChange((uint)oaButtonID.oaButtonID_Rev, (uint)oaButtonEvent.oaButtonEvent_ButtonUp, 0);
									break;
								// Other push codes are consumed without raising any event.
								default:
									break;
							}
							break;
						}
					default:
						base.WndProc(ref m);
						break;
				}
			}
		}
		#endregion

		#region Hardware
		/// <summary>
		/// Takes effect on the next OnButtonChange, because the key mapping reads isAuthor on every
		/// event.
		/// </summary>
		public override void HardwareIsAuthor()
		{
			isAuthor = true;
		}
		/// <summary>
		/// This override and the other hardware overrides below do nothing in this handler, and
		/// HardwareDoBarcodeScan always returns an empty string.
		/// </summary>
		public override void HardwareBarcodeScanning(IPhysicalDevice device, bool turnOn)
		{
		}
		public override void HardwareSetDeviceSettings(bool toggleButtons, bool beepSound, bool buttonClick, int microphoneSetting)
		{
		}
		public override string HardwareDoBarcodeScan()
		{
			return "";
		}
		public override void HardwareLightsOn(IPhysicalDevice device, int state)
		{
		}
		public override void HardwareLightsOffAll(IPhysicalDevice dev)
		{
		}
		public override void HardwareLightsOff(IPhysicalDevice device, bool recordStandby, bool recordInsert)
		{}
		public override void HardwareRecordInsert(IPhysicalDevice dev, bool recordingNow, bool recordStandby, bool recordInsert)
		{
		}
		#endregion
	}
}
