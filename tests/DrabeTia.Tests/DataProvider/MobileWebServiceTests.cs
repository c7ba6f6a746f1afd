using System.ServiceModel;
using System.Threading.Tasks;
using DrabeTia.Client.Shared.MobileWebService;
using Xunit;

namespace DrabeTia.Tests.DataProvider
{
    /// <summary>
    /// Splitting a job through the mobile web service's SOAP client against the stand-in server.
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
    }
}
