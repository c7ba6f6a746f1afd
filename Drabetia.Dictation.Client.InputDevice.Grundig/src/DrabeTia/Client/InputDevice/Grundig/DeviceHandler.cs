/*
 * Drives Grundig dictation controllers through two COM controls, hid and usb, and turns their
 * numeric status events into button down, up and pressed notifications on the base handler. Each
 * event callback maps the code with GetButtonOption and makes sure a device is known, calling
 * GrundigDeviceConnected if the list is empty. It then acts on the first device. Most buttons work
 * as toggles: a code pushes the button down, and the same code releases it (up, then pressed)
 * while the base reports it depressed. A Stop code releases whichever tracked button is held.
 * isSoundboxConnected is set during enumeration or connection and gates button registration in
 * OnInitializeDevice, and HardwareIsAuthor switches the HID path to a foot-pedal mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Drabetia.Client.Services.Composition;
using Drabetia.Client.Services.InputDevice;

namespace DrabeTia.Client.InputDevice.Grundig
{
	#region Imports

	using HIDMICCTRLLib;
	using Microsoft.Win32;
	using System.Collections.Generic;
	using System.Reflection;
	using USBMICCTRLLib;
	using Drabetia.Client.Services.InputDevice;
	using DrabeTia.Libraries.Diagnostics;
	using DrabeTia.Client.InputDevice.Handler;

	#endregion

	#region Attributes

	// Each SupportsController attribute pairs a model name with a model id; the first three names
	// are the ones IsFootpedal treats as foot pedals.
	[AddIn("Grundig Digta", typeof(IControllerHandler),
	Publisher = "DrabeTia Inc. Ltd.", Version = "1.0.0.0", Description = "The device handler for Grundig Digta controllers.")]

	[SupportsController("Digta Soundbox 830", "{276A49AA-552F-4fb1-8409-669864A1CB4D}")]
	[SupportsController("Soundbox 820 USB", "{C9B82037-0ED5-4528-9F67-1308338ACF28}")]
	[SupportsController("Digta Foot Control 540 USB", "{EA38FD09-C87C-405b-8FB3-6B5BE725B197}")]

	[SupportsController("Digta CordEx", "{5E0442C0-C178-4E2D-967A-FEC8C2C00567}")]
	[SupportsController("Digta 756 FX", "{C73BABA1-1AB3-460C-8730-2C4A0FA943A3}")]
	[SupportsController("Digta ProMic 800 FX", "{09AB809D-A7DB-450E-9EAE-E6D1BA04FD69}")]
	[SupportsController("Digta ProMic 840 USB", "{5134DB04-A62E-4237-A001-16A193BB9392}")]
	[SupportsController("Digta ProMic 840 USB Classic", "{62F0177A-7BE3-48D5-A9FD-F683A53BB6F4}")]
	[SupportsController("Digta SonicMic", "{5A7974D4-7D7D-4834-B3A5-EF7FC8724A51}")]
	[SupportsController("Digta SonicMic Classic", "{6999A741-3539-4B37-806D-44B00F0E7A88}")]
	[SupportsController("Digta SonicMic II", "{2C6A92FF-64E4-4390-AD22-85A736043D13}")]
	[SupportsController("Digta SonicMic II Classic", "{7332A2D2-23C1-4225-9CD1-53B30378AFA3}")]
	[SupportsController("Digta SonicMic II i", "{06DA2220-9A7F-44B2-B5DC-62D5E9E8193C}")]
	[SupportsController("Digta SonicMic II i Classic", "{C5DF0141-F13F-46F6-8E8A-48D0835DAA9D}")]
	[SupportsController("Digta SonicMic 3", "{4220C326-168E-4C32-B9EC-C5B88CB873AD}")]
	[SupportsController("Digta SonicMic 3 Classic", "{6842280B-1DD7-405D-BE59-2BB82C1D3993}")]

	#endregion
	public partial class DeviceHandler : DrabeTia.Client.InputDevice.Handler.DeviceHandlerBase
	{
		// Checked for null before every use; a nonzero IsConnected counts as a connected
		// controller.
		private HIDMic hid;
		// Set to true whenever either control reports a connection in DeviceEnumeration or
		// GrundigDeviceConnected; OnInitializeDevice registers buttons only while it is true.
		private bool isSoundboxConnected;
		// Set by HardwareIsAuthor; together with a foot-pedal model it switches hid_MicStat to the
		// left, middle and right buttons.
		private bool isAuthor;
		// The pedal button most recently pushed down on the HID author path; a Stop code on that
		// path releases whatever this holds.
		private IDeviceButton lastButtonPressed;

		// Used like hid, except that the device name and serial number identify the controller
		// instead of the product string and product id.
		private USBMic usb;

		/// <summary>
		/// Enumerates the available devices.
		/// </summary>
		/// <value>The device enumeration.</value>
		protected override IEnumerable<PhysicalDevice> DeviceEnumeration
		{
			// Lazy iterator yielding at most one device per control, HID first and USB second.
			// Enumerating has a side effect: it sets isSoundboxConnected even when the product
			// name gives an empty model id and nothing is yielded.
			get
			{
				if (hid != null && hid.IsConnected != 0)
				{
					this.isSoundboxConnected = true;

					// Hid_productId and hid.ProductString
					Guid modelId = base.FindModelId(hid.ProductString);
					// An empty model id is treated as an unsupported product and skipped.
					if (modelId != Guid.Empty)
						yield return new PhysicalDevice(hid.ProductID, modelId, hid.ProductString);
				}

				if (usb != null && usb.IsConnected != 0)
				{
					this.isSoundboxConnected = true;

					// The USB control identifies devices by DeviceName and DeviceSerialNumber
					// rather than ProductString and ProductID.
					Guid modelId = base.FindModelId(usb.DeviceName);
					if (modelId != Guid.Empty)
						yield return new PhysicalDevice(usb.DeviceSerialNumber, modelId, usb.DeviceName);
				}
			}
		}

		// Raises OnDeviceConnected once for each control that reports a connection, so one call
		// can raise two events.
		private void GrundigDeviceConnected()
		{
			Logger.Debug("Grundig Device Connected");

			// Cleared first so the flag reflects only this call: it ends true only if at least one
			// control is connected now.
			this.isSoundboxConnected = false;

			if (hid != null)
			{
				// HID version of the controller connected/reconnected.  We bypass "DeviceEnumeration" because we know the state already.
				if (hid.IsConnected != 0)
				{
					this.isSoundboxConnected = true;

					// Unlike DeviceEnumeration there is no Guid.Empty check here, so an
					// unrecognized product is still reported, with an empty model id.
					Guid hid_modelId = base.FindModelId(hid.ProductString);
					var args = new ControllerDeviceConnectionEventArgs(new PhysicalDevice(hid.ProductID, hid_modelId, hid.ProductString));
					this.OnDeviceConnected(args);
				}
			}

			if (usb != null)
			{
				// USB version of the controller connected/reconnected.  We bypass "DeviceEnumeration" because we know the state already.
				if (usb.IsConnected != 0)
				{
					this.isSoundboxConnected = true;

					Guid usb_modelId = base.FindModelId(usb.DeviceName);
					var args = new ControllerDeviceConnectionEventArgs(new PhysicalDevice(usb.DeviceSerialNumber, usb_modelId, usb.DeviceName));
					this.OnDeviceConnected(args);
				}
			}
		}

		/// <summary>
		/// This function returns "False" if Grundig are install on the same PC
		/// otherwise it returns true
		/// </summary>
		/// <returns></returns>
		private bool IsGrundigDeviceInstalled()
		{
			// Looks in the Windows Installer feature records under HKEY_CLASSES_ROOT for the first
			// subkey that holds all three feature values. It returns false only when that subkey's
			// first value is non-empty and differs from the devices feature name. It returns true
			// when no subkey matches or the registry scan throws.
			string appName = Assembly.GetEntryAssembly().GetName().Name;
			Logger.Debug("IsGrundigDeviceInstalled appName=" + appName);

			string grundigFeature = "GrundigFeature";
			string importerFeature = "MobileWebServiceImporter";
			string virtualChannelFeature = "VirtualChannelFeature";
			string devicesFeature = "DevicesFeature";
			// The value names depend on the host. An entry assembly named wsauthor, compared after
			// trimming and lowercasing, uses the short names. Example: an entry assembly named "
			// WSAuthor " selects Grundig, Importer, VirtualChannel and Devices.
			if (appName.Trim().ToLower() == "wsauthor")
			{
				grundigFeature = "Grundig";
				importerFeature = "Importer";
				virtualChannelFeature = "VirtualChannel";
				devicesFeature = "Devices";
			}

			try
			{
				// Check precedence for Grundig software
				using (RegistryKey installerKey = Registry.ClassesRoot.OpenSubKey(@"Installer\Features"))
				{
					// If the Features key is absent, OpenSubKey returns null and the resulting
					// exception lands in the catch, which yields true.
					string[] keyNames = installerKey.GetSubKeyNames();
					foreach (string keyName in keyNames)
					{
						using (RegistryKey subKey = installerKey.OpenSubKey(keyName))
						{
							object val1 = subKey.GetValue(grundigFeature);
							object val2 = subKey.GetValue(importerFeature);
							object val3 = subKey.GetValue(virtualChannelFeature);
							// The first subkey with all three values decides the result; later
							// subkeys are never examined, and only the first value's content is
							// read.
							if ((val1 != null) && (val2 != null) && (val3 != null))
							{
								string strval = val1.ToString();
								// Example with the wsauthor names: a first value of Devices, or an
								// empty string, returns true, and any other text returns false.
								if ((!string.IsNullOrEmpty(strval)) && (strval != devicesFeature))
								{
									Logger.Debug("IsGrundigDeviceInstalled = false");
									return false;
								}
								else
								{
									Logger.Debug("IsGrundigDeviceInstalled default = true");
									return true;
								}
							}
						}
					}
				}

				// We don' tknow so return true
				Logger.Debug("IsGrundigDeviceInstalled failed to find match so set to true");
				return true;
			}
			catch (Exception ex)
			{
				Logger.Error("IsGrundigDeviceInstalled set to true as error=" + ex);
				return true;
			}
		}

		/// <summary>
		/// Initializes the device by registering buttons for each specific make.
		/// </summary>
		/// <param name="device">The physical device.</param>
		protected override void OnInitializeDevice(PhysicalDevice device)
		{
			// The flag may have been set by the HID device alone, so usb can be null here; the
			// device's model name is used then.
			if (this.isSoundboxConnected == true)
			{
				RegisterDeviceButtons(device, usb != null ? usb.DeviceName : device.ModelName);
			}
		}

		// Registers all sixteen logical buttons with DeviceButtonEvent.All regardless of model, so
		// the pedal-only left, middle and right buttons exist for hand microphones too.
		private void RegisterDeviceButtons(PhysicalDevice device, string deviceTypeName)
		{
			InitializeDeviceButton(device, BUTTON_PLAY, DeviceButtonEvent.All);
			InitializeDeviceButton(device, BUTTON_FASTFORWARD, DeviceButtonEvent.All);
			InitializeDeviceButton(device, BUTTON_REWIND, DeviceButtonEvent.All);
			InitializeDeviceButton(device, BUTTON_RECORD, DeviceButtonEvent.All);
			InitializeDeviceButton(device, BUTTON_STOP, DeviceButtonEvent.All);
			InitializeDeviceButton(device, BUTTON_INDEX, DeviceButtonEvent.All);
			InitializeDeviceButton(device, BUTTON_INSERT, DeviceButtonEvent.All);
			InitializeDeviceButton(device, BUTTON_INDEXINFO, DeviceButtonEvent.All);
			InitializeDeviceButton(device, BUTTON_F1, DeviceButtonEvent.All);
			InitializeDeviceButton(device, BUTTON_F2, DeviceButtonEvent.All);
			InitializeDeviceButton(device, BUTTON_F3, DeviceButtonEvent.All);
			InitializeDeviceButton(device, BUTTON_BOF, DeviceButtonEvent.All);
			InitializeDeviceButton(device, BUTTON_EOF, DeviceButtonEvent.All);
			InitializeDeviceButton(device, BUTTON_LEFT, DeviceButtonEvent.All);
			InitializeDeviceButton(device, BUTTON_MIDDLE, DeviceButtonEvent.All);
			InitializeDeviceButton(device, BUTTON_RIGHT, DeviceButtonEvent.All);
		}

		// Matches the MicStat delegate signature; only the numeric status code is used, and the
		// description text is ignored.
		private void usb_MicStat(int Micstat, string description)
		{
			this.GetMicEvent(Micstat);
		}

		/// <summary>
		/// Try to get the controller device event
		/// </summary>
		/// <param name="Micstat"></param>
		private void GetMicEvent(int Micstat)
		{
			// The code is mapped before the device check, so an unrecognized code can still
			// trigger a connection pass and then falls through to the default case.
			ButtonOptions buttonOption = this.GetButtonOption(Micstat);

			// With no known device, the event first triggers a connection pass; if the list is
			// still empty afterwards the event is dropped.
			if (this.Devices.Count == 0)
			{
				this.GrundigDeviceConnected();
				if (this.Devices.Count == 0)
					return;
			}

			// Only the first device receives events, even when both controls report one.
			PhysicalDevice device = this.Devices[0];

			switch (buttonOption)
			{
				// Stop releases the first held button in a fixed order: play, rewind, forward,
				// record, F1 to F3, index, insert, index info. Only when none of these is held
				// does Stop itself go down. Example: with rewind held, a Stop code gives rewind up
				// and rewind pressed, and no stop event.
				case ButtonOptions.Stop:
					if (device.IsDepressed(BUTTON_PLAY))
					{
						this.OnButtonUp(device, BUTTON_PLAY);
						this.OnButtonPressed(device, BUTTON_PLAY);
						return;
					}
					if (device.IsDepressed(BUTTON_REWIND))
					{
						this.OnButtonUp(device, BUTTON_REWIND);
						this.OnButtonPressed(device, BUTTON_REWIND);
						return;
					}
					if (device.IsDepressed(BUTTON_FASTFORWARD))
					{
						this.OnButtonUp(device, BUTTON_FASTFORWARD);
						this.OnButtonPressed(device, BUTTON_FASTFORWARD);
						return;
					}
					if (device.IsDepressed(BUTTON_RECORD))
					{
						this.OnButtonUp(device, BUTTON_RECORD);
						this.OnButtonPressed(device, BUTTON_RECORD);
						return;
					}
					if (device.IsDepressed(BUTTON_F1))
					{
						this.OnButtonUp(device, BUTTON_F1);
						this.OnButtonPressed(device, BUTTON_F1);
						return;
					}
					if (device.IsDepressed(BUTTON_F2))
					{
						this.OnButtonUp(device, BUTTON_F2);
						this.OnButtonPressed(device, BUTTON_F2);
						return;
					}
					if (device.IsDepressed(BUTTON_F3))
					{
						this.OnButtonUp(device, BUTTON_F3);
						this.OnButtonPressed(device, BUTTON_F3);
						return;
					}
					if (device.IsDepressed(BUTTON_INDEX))
					{
						this.OnButtonUp(device, BUTTON_INDEX);
						this.OnButtonPressed(device, BUTTON_INDEX);
						return;
					}
					if (device.IsDepressed(BUTTON_INSERT))
					{
						this.OnButtonUp(device, BUTTON_INSERT);
						this.OnButtonPressed(device, BUTTON_INSERT);
						return;
					}
					if (device.IsDepressed(BUTTON_INDEXINFO))
					{
						this.OnButtonUp(device, BUTTON_INDEXINFO);
						this.OnButtonPressed(device, BUTTON_INDEXINFO);
						return;
					}
					this.OnButtonDown(device, BUTTON_STOP);
					return;
				// Play first ends a held forward or rewind, so a Play code while forwarding
				// releases forward and does not start play; otherwise it toggles play.
				case ButtonOptions.Play:
					if (device.IsDepressed(BUTTON_FASTFORWARD))
					{
						this.OnButtonUp(device, BUTTON_FASTFORWARD);
						this.OnButtonPressed(device, BUTTON_FASTFORWARD);
						return;
					}
					if (device.IsDepressed(BUTTON_REWIND))
					{
						this.OnButtonUp(device, BUTTON_REWIND);
						this.OnButtonPressed(device, BUTTON_REWIND);
						return;
					}
					if (device.IsDepressed(BUTTON_PLAY))
					{
						this.OnButtonUp(device, BUTTON_PLAY);
						this.OnButtonPressed(device, BUTTON_PLAY);
						return;
					}
					this.OnButtonDown(device, BUTTON_PLAY);
					return;
				// Forward, Rewind and Record toggle: the first code pushes the button down and the
				// next identical code releases it.
				case ButtonOptions.Forward:
					if (device.IsDepressed(BUTTON_FASTFORWARD))
					{
						this.OnButtonUp(device, BUTTON_FASTFORWARD);
						this.OnButtonPressed(device, BUTTON_FASTFORWARD);
					}
					else
					{
						this.OnButtonDown(device, BUTTON_FASTFORWARD);
					}
					return;
				case ButtonOptions.Rewind:
					if (device.IsDepressed(BUTTON_REWIND))
					{
						this.OnButtonUp(device, BUTTON_REWIND);
						this.OnButtonPressed(device, BUTTON_REWIND);
					}
					else
					{
						this.OnButtonDown(device, BUTTON_REWIND);
					}
					return;
				case ButtonOptions.Record:
					if (device.IsDepressed(BUTTON_RECORD))
					{
						this.OnButtonUp(device, BUTTON_RECORD);
						this.OnButtonPressed(device, BUTTON_RECORD);
					}
					else
					{
						this.OnButtonDown(device, BUTTON_RECORD);
					}
					return;
				// BOF and EOF only ever go down here and nothing in this method releases them, not
				// even Stop. F1 to F3, index, insert and index info are released only by a later
				// Stop code.
				case ButtonOptions.BOF:
					this.OnButtonDown(device, BUTTON_BOF);
					return;
				case ButtonOptions.EOF:
					this.OnButtonDown(device, BUTTON_EOF);
					return;
				case ButtonOptions.F1:
					this.OnButtonDown(device, BUTTON_F1);
					return;
				case ButtonOptions.F2:
					this.OnButtonDown(device, BUTTON_F2);
					return;
				case ButtonOptions.F3:
					this.OnButtonDown(device, BUTTON_F3);
					return;
				case ButtonOptions.Index:
					this.OnButtonDown(device, BUTTON_INDEX);
					return;
				case ButtonOptions.Insert:
					this.OnButtonDown(device, BUTTON_INSERT);
					return;
				case ButtonOptions.IndexInfo:
					this.OnButtonDown(device, BUTTON_INDEXINFO);
					return;
				// None and every unlisted value are ignored.
				default:
					return;
			}
		}

		// Same device lookup and toggle scheme as GetMicEvent, with two differences. In author
		// mode with a foot pedal, Play, Forward and Rewind drive the right, middle and left
		// buttons, and Stop releases the one in lastButtonPressed. Outside that mode, a foot pedal
		// swaps forward and rewind.
		void hid_MicStat(int Micstat, string description)
		{
			ButtonOptions buttonOption = this.GetButtonOption(Micstat);

			if (this.Devices.Count == 0)
			{
				this.GrundigDeviceConnected();
				if (this.Devices.Count == 0)
					return;
			}

			PhysicalDevice device = this.Devices[0];

			switch (buttonOption)
			{
				case ButtonOptions.Play:
					// The pedal mapping needs both author mode and a model that IsFootpedal
					// recognizes; every other combination uses the normal play toggle.
					if (this.isAuthor && this.IsFootpedal(device))
					{
						if (device.IsDepressed(BUTTON_RIGHT))
						{
							this.OnButtonUp(device, BUTTON_RIGHT);
							this.OnButtonPressed(device, BUTTON_RIGHT);
						}
						else
						{
							// Recorded before the down event so that a later Stop code can release
							// this pedal button.
							lastButtonPressed = BUTTON_RIGHT;
							this.OnButtonDown(device, BUTTON_RIGHT);
						}
					}
					else if (device.IsDepressed(BUTTON_PLAY))
					{
						this.OnButtonUp(device, BUTTON_PLAY);
						this.OnButtonPressed(device, BUTTON_PLAY);
					}
					else
					{
						this.OnButtonDown(device, BUTTON_PLAY);
					}
					return;
				case ButtonOptions.Stop:
					if (this.isAuthor && this.IsFootpedal(device))
					{
						// If no pedal button has been recorded yet, Stop does nothing on this
						// path, not even a stop down event.
						if (lastButtonPressed != null)
						{
							this.OnButtonUp(device, lastButtonPressed);
							this.OnButtonPressed(device, lastButtonPressed);
						}
					}
					else
					{
						// The release cascade matches GetMicEvent's, except that forward is
						// checked before play.
						if (device.IsDepressed(BUTTON_FASTFORWARD))
						{
							this.OnButtonUp(device, BUTTON_FASTFORWARD);
							this.OnButtonPressed(device, BUTTON_FASTFORWARD);
						}
						else if (device.IsDepressed(BUTTON_PLAY))
						{
							this.OnButtonUp(device, BUTTON_PLAY);
							this.OnButtonPressed(device, BUTTON_PLAY);
						}
						else if (device.IsDepressed(BUTTON_REWIND))
						{
							this.OnButtonUp(device, BUTTON_REWIND);
							this.OnButtonPressed(device, BUTTON_REWIND);
						}
						else if (device.IsDepressed(BUTTON_RECORD))
						{
							this.OnButtonUp(device, BUTTON_RECORD);
							this.OnButtonPressed(device, BUTTON_RECORD);
						}
						else if (device.IsDepressed(BUTTON_F1))
						{
							this.OnButtonUp(device, BUTTON_F1);
							this.OnButtonPressed(device, BUTTON_F1);
						}
						else if (device.IsDepressed(BUTTON_F2))
						{
							this.OnButtonUp(device, BUTTON_F2);
							this.OnButtonPressed(device, BUTTON_F2);
						}
						else if (device.IsDepressed(BUTTON_F3))
						{
							this.OnButtonUp(device, BUTTON_F3);
							this.OnButtonPressed(device, BUTTON_F3);
						}
						else if (device.IsDepressed(BUTTON_INDEX))
						{
							this.OnButtonUp(device, BUTTON_INDEX);
							this.OnButtonPressed(device, BUTTON_INDEX);
						}
						else if (device.IsDepressed(BUTTON_INSERT))
						{
							this.OnButtonUp(device, BUTTON_INSERT);
							this.OnButtonPressed(device, BUTTON_INSERT);
						}
						else if (device.IsDepressed(BUTTON_INDEXINFO))
						{
							this.OnButtonUp(device, BUTTON_INDEXINFO);
							this.OnButtonPressed(device, BUTTON_INDEXINFO);
						}
						else
						{
							this.OnButtonDown(device, BUTTON_STOP);
						}
					}
					return;
				case ButtonOptions.Forward:
					if (this.isAuthor && this.IsFootpedal(device))
					{
						if (device.IsDepressed(BUTTON_MIDDLE))
						{
							this.OnButtonUp(device, BUTTON_MIDDLE);
							this.OnButtonPressed(device, BUTTON_MIDDLE);
						}
						else
						{
							lastButtonPressed = BUTTON_MIDDLE;
							this.OnButtonDown(device, BUTTON_MIDDLE);
						}
					}
					else
					{
						// Outside author mode, Forward and Rewind only send down events; the
						// release comes from a later Stop code through the cascade. On a foot
						// pedal the Forward code becomes rewind.
						if (this.IsFootpedal(device))
							this.OnButtonDown(device, BUTTON_REWIND);
						else
							this.OnButtonDown(device, BUTTON_FASTFORWARD);
					}
					return;
				case ButtonOptions.Rewind:
					if (this.isAuthor && this.IsFootpedal(device))
					{
						if (device.IsDepressed(BUTTON_LEFT))
						{
							this.OnButtonUp(device, BUTTON_LEFT);
							this.OnButtonPressed(device, BUTTON_LEFT);
						}
						else
						{
							lastButtonPressed = BUTTON_LEFT;
							this.OnButtonDown(device, BUTTON_LEFT);
						}
					}
					else
					{
						// Mirror of the Forward case: on a foot pedal the Rewind code becomes fast
						// forward.
						if (this.IsFootpedal(device))
							this.OnButtonDown(device, BUTTON_FASTFORWARD);
						else
							this.OnButtonDown(device, BUTTON_REWIND);
					}
					return;
				case ButtonOptions.Record:
					if (device.IsDepressed(BUTTON_RECORD))
					{
						this.OnButtonUp(device, BUTTON_RECORD);
						this.OnButtonPressed(device, BUTTON_RECORD);
					}
					else
					{
						this.OnButtonDown(device, BUTTON_RECORD);
					}
					return;
				case ButtonOptions.BOF:
					this.OnButtonDown(device, BUTTON_BOF);
					return;
				case ButtonOptions.EOF:
					this.OnButtonDown(device, BUTTON_EOF);
					return;
				case ButtonOptions.F1:
					this.OnButtonDown(device, BUTTON_F1);
					return;
				case ButtonOptions.F2:
					this.OnButtonDown(device, BUTTON_F2);
					return;
				case ButtonOptions.F3:
					this.OnButtonDown(device, BUTTON_F3);
					return;
				case ButtonOptions.Index:
					this.OnButtonDown(device, BUTTON_INDEX);
					return;
				case ButtonOptions.Insert:
					this.OnButtonDown(device, BUTTON_INSERT);
					return;
				case ButtonOptions.IndexInfo:
					this.OnButtonDown(device, BUTTON_INDEXINFO);
					return;
				default:
					return;
			}
		}

		// Several codes share one button kind, and any unlisted code gives None. Example: 131 and
		// 150 both give Play, while 135 gives None.
		private ButtonOptions GetButtonOption(int micstat)
		{
			ButtonOptions buttonTypeFromMicStat = ButtonOptions.None;
			switch (micstat)
			{
				case 128:
				case 159:
					buttonTypeFromMicStat = ButtonOptions.Stop;
					break;
				case 129:
				case 163:
					buttonTypeFromMicStat = ButtonOptions.Rewind;
					break;
				case 130:
				case 164:
					buttonTypeFromMicStat = ButtonOptions.Forward;
					break;
				case 131:
				case 150:
					buttonTypeFromMicStat = ButtonOptions.Play;
					break;
				case 140:
					buttonTypeFromMicStat = ButtonOptions.Index;
					break;
				case 143:
					buttonTypeFromMicStat = ButtonOptions.Insert;
					break;
				case 144:
					buttonTypeFromMicStat = ButtonOptions.F1;
					break;
				case 145:
					buttonTypeFromMicStat = ButtonOptions.F2;
					break;
				case 146:
					buttonTypeFromMicStat = ButtonOptions.F3;
					break;
				// Four distinct codes all map to Record, so in either callback each of them
				// toggles the same record button.
				case 134:
				case 141:
				case 142:
				case 155:
					buttonTypeFromMicStat = ButtonOptions.Record;
					break;
				case 156:
					buttonTypeFromMicStat = ButtonOptions.IndexInfo;
					break;
				case 157:
					buttonTypeFromMicStat = ButtonOptions.BOF;
					break;
				case 158:
					buttonTypeFromMicStat = ButtonOptions.EOF;
					break;
				default:
					break;
			}
			return buttonTypeFromMicStat;
		}

		private bool IsFootpedal(PhysicalDevice device)
		{
			// Exact, case-sensitive comparison of ModelName against the three pedal names that
			// also appear in the SupportsController attributes; any other name gives false.
			switch (device.ModelName)
			{
				case "Digta Soundbox 830":
					return true;
				case "Soundbox 820 USB":
					return true;
				case "Digta Foot Control 540 USB":
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Reads a barcode from the connected device's scanner, if one is attached
		/// </summary>
		/// <returns></returns>
		public override string HardwareGrundigBarcodeScan()
		{
			// Polls USB first and then HID. Any exception is swallowed, and the value gathered so
			// far is returned, an empty string if none.
			string barcode = "";
			try
			{
				if ((usb != null) && (usb.IsConnected == 1))
				{
					if (usb.IScanBarcode.BarcodeConnected == 1)
					{
						barcode = usb.IScanBarcode.ScanBarcode();
					}
					else
					{
						barcode = "";
					}
				}
				// Checked after USB, so with both connected the HID result wins, including an
				// empty string when its scanner is absent.
				if ((hid != null) && (hid.IsConnected == 1))
				{
					if (hid.IScanBarcode.BarcodeConnected == 1)
					{
						barcode = hid.IScanBarcode.ScanBarcode();
					}
					else
					{
						barcode = "";
					}
				}
			}
			catch
			{
			}
			return barcode;
		}

		/// <summary>
		/// Turn off the lights
		/// </summary>
		/// <param name="dev"></param>
		public override void HardwareLightsOffAll(IPhysicalDevice dev)
		{
			// Nothing!
		}

		// Empty override: the arguments are ignored and no device state changes.
		public override void HardwareLightsOff(IPhysicalDevice dev, bool recordStandby, bool recordInsert)
		{
			// Nothing!
		}

		/// <summary>
		/// Hardware, this is the author version
		/// </summary>
		public override void HardwareIsAuthor()
		{
			// Sets the flag that hid_MicStat checks before applying its foot-pedal mapping.
			this.isAuthor = true;
		}

		/// <summary>
		/// Turn on or off the barcode scanning
		/// </summary>
		/// <param name="dev"></param>
		/// <param name="turnOn"></param>
		public override void HardwareBarcodeScanning(IPhysicalDevice dev, bool turnOn)
		{
			// Nothing at present!
		}

		/// <summary>
		/// Settings for beep, buttonClick"
		/// </summary>
		/// <param name="toggleButtons"></param>
		/// <param name="beepSound"></param>
		/// <param name="buttonClick"></param>
		/// <param name="microphoneSetting"></param>
		public override void HardwareSetDeviceSettings(bool toggleButtons, bool beepSound, bool buttonClick, int microphoneSetting)
		{
			// Nothing at present
		}

		/// <summary>
		/// Light on
		/// </summary>
		/// <param name="device"></param>
		/// <param name="state"></param>
		public override void HardwareLightsOn(IPhysicalDevice device, int state)
		{
			// Nothing at present!
		}

		/// <summary>
		/// Record insert
		/// </summary>
		/// <param name="dev"></param>
		/// <param name="recordingNow"></param>
		/// <param name="recordStandby"></param>
		/// <param name="recordInsert"></param>
		public override void HardwareRecordInsert(IPhysicalDevice dev, bool recordingNow, bool recordStandby, bool recordInsert)
		{
			// Nothing!!!
		}
	}
}
