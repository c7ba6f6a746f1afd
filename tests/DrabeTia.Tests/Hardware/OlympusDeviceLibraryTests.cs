/*
 * Drives OlympusDeviceManagerProxy against recorders named through Attach and a storage folder of
 * files. The tests read and write settings, export a recording, switch modes, address all
 * recorders at once, and find the primary HID device. Connect sets both attachments, then creates
 * and starts the proxy, whose connect events store a handle that every later call passes. Each
 * test uses a folder of its own under the temp path and deletes it after disposing the proxy.
 */
using System;
using System.IO;
using DrabeTia.Client.Import.DSSFileSupport;
using Drabetia.Hardware.Olympus.DeviceData;
using Drabetia.Hardware.Olympus.DeviceData.Enums;
using Drabetia.OlympusDevices;
using olydvmgr;
using Xunit;

namespace DrabeTia.Tests.Hardware
{
    [Collection("Hardware")]
    public class OlympusDeviceLibraryTests : HardwareTestBase
    {
        /// <summary>
        /// Written only by the OnDeviceConnected handler in Connect; xUnit creates a new instance
        /// per test, so it starts at 0 in every test.
        /// </summary>
        private int handle;

        [Fact]
        public void RecorderConnectsKeepsTheSettingsWrittenAndHandsOverARecording()
        {
            // The GUID in "N" format, 32 hex digits without dashes, keeps each run's folder apart.
            string storage = Path.Combine(Path.GetTempPath(), "olympus-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(storage, "DSS_FLDA"));
            string recording = Path.Combine(storage, "DSS_FLDA", "DICT0001.DSS");
            // 64 bytes carrying the RIFF and WAVEfmt markers at offsets 0 and 8, the rest zero;
            // the export below must hand them over unchanged.
            byte[] wave = new byte[64];
            System.Text.Encoding.ASCII.GetBytes("RIFF").CopyTo(wave, 0);
            System.Text.Encoding.ASCII.GetBytes("WAVEfmt ").CopyTo(wave, 8);
            File.WriteAllBytes(recording, wave);

            var proxy = Connect(storage);
            try
            {
                Assert.Equal("DS-5000", proxy.GetDeviceByHandel((uint)handle).ModelName);

                BasicGeneralSetting setting;
                // The recorder starts with the beep off; the test turns it on and writes the whole
                // setting back.
                Assert.Equal(ResultCode.Success, proxy.GetDeviceBasicGeneralSetting(handle, out setting));
                Assert.Equal(OnOffSetting.Off, setting.beepEnableSetting);
                setting.beepEnableSetting = OnOffSetting.On;
                Assert.Equal(ResultCode.Success, proxy.SetDeviceBasicGeneralSetting(handle, setting));

                string copy = Path.Combine(storage, "DICT0001.wav");
                Assert.Equal(FileDownloadResult.FD_S_OK, proxy.FileDownloaderInitialize(handle));
                // The recording is named relative to the storage folder, with a backslash
                // separator.
                Assert.Equal(FileDownloadResult.FD_S_OK, proxy.FileDownloaderExportToWav(handle, "DSS_FLDA\\DICT0001.DSS", copy));
                Assert.Equal(wave, File.ReadAllBytes(copy));
            }
            finally
            {
                proxy.Dispose();
            }

            // Connected again, the recorder reports the setting it was given.
            proxy = Connect(storage);
            try
            {
                BasicGeneralSetting again;
                proxy.GetDeviceBasicGeneralSetting(handle, out again);
                Assert.Equal(OnOffSetting.On, again.beepEnableSetting);
            }
            finally
            {
                proxy.Dispose();
                Directory.Delete(storage, true);
            }
        }

        /// <summary>
        /// A recorder attached in HID mode is switched to storage mode: it connects again in that
        /// mode, and DSSFileSupport's Olympus DSS support then converts a recording through it.
        /// </summary>
        [Fact]
        public void RecorderSwitchedToStorageModeConvertsAnOlympusRecording()
        {
            string storage = Path.Combine(Path.GetTempPath(), "olympus-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(storage);
            string recording = Path.Combine(storage, "DICT0002.DSS");
            File.WriteAllBytes(recording, DssFileSupportTests.Recording());

            var proxy = Connect(storage);
            try
            {
                // Modes go in as (int)SetModeKind and come back from GetDeviceMode as plain ints;
                // storage mode reads back as 1.
                Assert.Equal(ResultCode.Success, proxy.SetDeviceMode(handle, (int)SetModeKind.Storage));
                int mode;
                proxy.GetDeviceMode(handle, out mode);
                Assert.Equal(1, mode);

                // The converter is disposed before the proxy. ReadHeader must succeed before
                // ConvertToWave can write the wave file.
                using (IDSSFileSupport dss = new DSSFileSupport())
                {
                    Assert.True(dss.DssSupported(@"USBSTOR\DISK&VEN_OLYMPUS&PROD_DS-5000"));
                    Assert.True(dss.ReadHeader(recording));
                    string wave = Path.Combine(storage, "DICT0002.wav");
                    Assert.True(dss.ConvertToWave(wave));
                    // Bytes 40 to 43 of a canonical 44-byte wave header hold the data length: 3 ×
                    // 8000 × 2 = 48000 bytes.
                    Assert.Equal(3 * 8000 * 2, BitConverter.ToInt32(File.ReadAllBytes(wave), 40));
                }
            }
            finally
            {
                proxy.Dispose();
                Directory.Delete(storage, true);
            }
        }

        /// <summary>
        /// A handle of -1 stands for every recorder attached (two here, of their own, as the
        /// stand-in recorders keep their settings and mode from test to test).
        /// </summary>
        [Fact]
        public void EveryRecorderTakesASettingAndAModeAtOnce()
        {
            string storage = Path.Combine(Path.GetTempPath(), "olympus-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(storage);

            // A comma-separated list attaches two recorders, and handle ends up holding the one
            // that connected last.
            var proxy = Connect(storage, "DS-5000,DS-9000");
            try
            {
                BasicGeneralSetting setting;
                proxy.GetDeviceBasicGeneralSetting(handle, out setting);
                setting.beepEnableSetting = OnOffSetting.On;
                // Handle -1 applies the setting read from one recorder to all of them; only the
                // mode is checked afterwards.
                Assert.Equal(ResultCode.Success, proxy.SetDeviceBasicGeneralSetting(-1, setting));

                Assert.Equal(ResultCode.Success, proxy.SetDeviceMode(-1, (int)SetModeKind.Storage));
                int[] handles;
                // GetDeviceHandelList returns every connected handle, so each recorder's mode is
                // read on its own.
                proxy.GetDeviceHandelList(out handles);
                Assert.Equal(2, handles.Length);
                foreach (int each in handles)
                {
                    int mode;
                    proxy.GetDeviceMode(each, out mode);
                    Assert.Equal(1, mode);
                }
            }
            finally
            {
                proxy.Dispose();
                Directory.Delete(storage, true);
            }
        }

        /// <summary>
        /// A recorder of its own, attached in HID mode (4).
        /// </summary>
        [Fact]
        public void RecorderInHidModeIsThePrimaryHidDevice()
        {
            // The temp folder itself serves as storage; nothing is written to it, so nothing is
            // deleted.
            var proxy = Connect(Path.GetTempPath(), "DS-9000");
            try
            {
                int hidHandle;
                Assert.Equal(ResultCode.Success, proxy.GetPrimaryHIDDeviceHandle(out hidHandle));
                Assert.Equal(handle, hidHandle);
            }
            finally
            {
                proxy.Dispose();
            }
        }

        /// <summary>
        /// A DS-5000 (or the recorders given) attached, its files in the storage folder given, and
        /// the device library started: it has found the recorder (handle, the last one).
        /// </summary>
        private OlympusDeviceManagerProxy Connect(string storage, string recorders = "DS-5000")
        {
            Attach(OlympusStandIn.DevicesVariable, recorders);
            Attach(OlympusStandIn.StorageVariable, storage);
            var proxy = new OlympusDeviceManagerProxy();
            // Subscribed before InitializeProxy so that connections reported while it starts reach
            // the handler; each later event overwrites handle.
            proxy.OnDeviceConnected += connected => handle = connected;
            proxy.InitializeProxy();
            return proxy;
        }
    }
}
