using System;
using System.IO;
using System.ServiceModel;
using System.Threading.Tasks;
using DrabeTia.Client.Shared.MobileWebService;
using Xunit;

namespace DrabeTia.Tests.DataProvider
{
    /// <summary>
    /// Splitting a job and importing a recording through the mobile web service's SOAP client
    /// against the stand-in server.
    /// </summary>
    public class MobileWebServiceTests
    {
        [Fact]
        public async Task SplitGivesChildJobsOfTheParentsAudio()
        {
            using (var server = new StandInServer())
            {
                var client = new MobileRequestSoapClient(new BasicHttpBinding(),
                    new EndpointAddress(string.Format("http://127.0.0.1:{0}/mobilewebservice/wsiMobile.asmx", server.Port)));

                // Job 1001 (4 s) into two children, 1 s overlap, the parent shared, the children queued.
                Assert.Equal("1006,1007", client.SplitDrabeTiaJob("Demo", 101, 101, 1001, 0, 1, 2, 0, 0, 5, 7, ""));

                using (var result = await server.Client.GetJobRecordsetAsync(1007))
                {
                    Assert.Equal("000010010002", result.ResultValue.Fields["J_SPLIT"].Value);
                    Assert.Equal(3, result.ResultValue.Fields["J_LENGTH"].Value);
                    Assert.Equal(101, result.ResultValue.Fields["J_TRANS"].Value);
                }
            }
        }

        [Fact]
        public async Task AnUploadedRecordingBecomesAJobInTheTypistsQueue()
        {
            using (var server = new StandInServer())
            {
                var client = new MobileRequestSoapClient(new BasicHttpBinding(),
                    new EndpointAddress(string.Format("http://127.0.0.1:{0}/mobilewebservice/wsiMobile.asmx", server.Port)));

                // The import's upload, as MobileWebServiceHelper sends it: the recording (a .vox of
                // 3 s) in two chunks, then the job of it for Dr Ann Baker, urgent, in Tess's queue.
                var recording = File.ReadAllBytes(Path.Combine(server.Folder, "Jobs", "00001002.vox"));
                var half = recording.Length / 2;
                client.Function15("201", "", "", "2", "1", "DPM0001.vox", Convert.ToBase64String(recording, 0, half), "", "true");
                Assert.Equal(recording.Length.ToString(), client.Function15("201", "", "", "2", "2", "DPM0001.vox", Convert.ToBase64String(recording, half, recording.Length - half), "", "true"));
                Func<string, string> createJob = password => client.Function14("201", "", "", "1", "", "20240311093000", "DPM0001.vox", "0", "101",
                    "From the recorder", "", "", "1", "J. Smith", "", "", "", "", "", "101", password, "true");
                Assert.Equal("", createJob("1234"));
                Assert.Equal("1006", createJob("4321"));

                Assert.Equal(recording, File.ReadAllBytes(Path.Combine(server.Folder, "Jobs", "00001006.vox")));
                using (var result = await server.Client.GetJobRecordsetAsync(1006))
                {
                    var job = result.ResultValue.Fields;
                    Assert.Equal(new object[] { 7, 101, 1, 3, 0, "J. Smith", "Medical" },
                        new[] { job["J_STATUS"].Value, job["J_TRANS"].Value, job["J_TGROUP"].Value, job["J_LENGTH"].Value, job["J_PRIORITY"].Value, job["J_USER1"].Value, job["TG_DESC"].Value });
                }
            }
        }
    }
}
