namespace DrabeTia.Client.InputDevice.Grundig
{
	using System;
	using HIDMICCTRLLib;
	using USBMICCTRLLib;
	using DrabeTia.Libraries.Diagnostics;

	public partial class DeviceHandler
	{
		/// <summary>
		/// Creates the HID and USB controls and hooks their MicStat signals, unless Grundig's own
		/// software owns the devices. A control that cannot be created stays null and its path is
		/// skipped.
		/// </summary>
		protected override void OnInitializeDriver()
		{
			bool installed;
			try
			{
				installed = this.IsGrundigDeviceInstalled();
			}
			catch (NullReferenceException)
			{
				// No entry assembly (a host started from unmanaged code): the check cannot tell,
				// and answers true as it does whenever it cannot tell.
				installed = true;
			}
			if (!installed)
				return;

			try
			{
				hid = new HIDMic();
				hid.MicStat += hid_MicStat;
			}
			catch (Exception ex)
			{
				hid = null;
				Logger.Debug("Failed to create the Grundig HID control. Error: {0}", ex.Message);
			}

			try
			{
				usb = new USBMic();
				usb.MicStat += usb_MicStat;
			}
			catch (Exception ex)
			{
				usb = null;
				Logger.Debug("Failed to create the Grundig USB control. Error: {0}", ex.Message);
			}
		}
	}
}
