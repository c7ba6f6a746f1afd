using Drabetia.Dictation.Core.Services.Virtualization;
using Xunit;

namespace DrabeTia.Tests.Core
{
    public class VirtualizationTests
    {
        [Fact]
        public void OutsideAnyRemoteSessionNoVirtualChannelProviderIsChosen()
        {
            // The test host is not in a remote session, so GetDefault returns null.
            Assert.Null(VirtualChannelServerProviderManager.Instance.GetDefault());
        }
    }
}
