using System;
using System.IO;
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
        [Fact]
        public void RecorderConnectsKeepsTheSettingsWrittenAndHandsOverARecording()
        {
            string storage = Path.Combine(Path.GetTempPath(), "olympus-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(storage, "DSS_FLDA"));
            string recording = Path.Combine(storage, "DSS_FLDA", "DICT0001.DSS");
            byte[] wave = new byte[64];
            System.Text.Encoding.ASCII.GetBytes("RIFF").CopyTo(wave, 0);
            System.Text.Encoding.ASCII.GetBytes("WAVEfmt ").CopyTo(wave, 8);
            File.WriteAllBytes(recording, wave);
            Attach(OlympusStandIn.DevicesVariable, "DS-5000");
            Attach(OlympusStandIn.StorageVariable, storage);

            int handle = 0;
            var proxy = new OlympusDeviceManagerProxy();
            proxy.OnDeviceConnected += connected => handle = connected;
            try
            {
                proxy.InitializeProxy();
                Assert.Equal("DS-5000", proxy.GetDeviceByHandel((uint)handle).ModelName);

                BasicGeneralSetting setting;
                Assert.Equal(ResultCode.Success, proxy.GetDeviceBasicGeneralSetting(handle, out setting));
                Assert.Equal(OnOffSetting.Off, setting.beepEnableSetting);
                setting.beepEnableSetting = OnOffSetting.On;
                Assert.Equal(ResultCode.Success, proxy.SetDeviceBasicGeneralSetting(handle, setting));

                string copy = Path.Combine(storage, "DICT0001.wav");
                Assert.Equal(FileDownloadResult.FD_S_OK, proxy.FileDownloaderInitialize(handle));
                Assert.Equal(FileDownloadResult.FD_S_OK, proxy.FileDownloaderExportToWav(handle, "DSS_FLDA\\DICT0001.DSS", copy));
                Assert.Equal(wave, File.ReadAllBytes(copy));
            }
            finally
            {
                proxy.Dispose();
            }

            // Connected again, the recorder reports the setting it was given.
            proxy = new OlympusDeviceManagerProxy();
            proxy.OnDeviceConnected += connected => handle = connected;
            try
            {
                proxy.InitializeProxy();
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
    }
}
