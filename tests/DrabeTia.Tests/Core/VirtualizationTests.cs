/*
 * Checks that no virtual channel provider is chosen when running outside a remote session. Also
 * checks that the channel serializer round-trips its own exception type but rejects a Uri when
 * deserializing.
 */
using System;
using Drabetia.Dictation.Core.Services.Virtualization;
using Xunit;

namespace DrabeTia.Tests.Core
{
    public class VirtualizationTests
    {
        [Fact]
        public void OutsideAnyRemoteSessionNoVirtualChannelProviderIsChosen()
        {
            Assert.Null(VirtualChannelServerProviderManager.Instance.GetDefault());
        }

        [Fact]
        public void ChannelSerializerReadsTheProjectsOwnMessageButRefusesAnyOtherType()
        {
            var serializer = new VirtualChannelSerializer();

            // The format argument is applied when the exception is built, so the message read back
            // is already "Channel WSDEVIC closed".
            var message = (VirtualChannelException)serializer.Deserialize(serializer.Serialize(new VirtualChannelException("Channel {0} closed", "WSDEVIC")));

            Assert.Equal("Channel WSDEVIC closed", message.Message);
            // Serializing the Uri succeeds; only the Deserialize call is expected to throw.
            Assert.Throws<DeserializationException>(() => serializer.Deserialize(serializer.Serialize(new Uri("http://127.0.0.1:8080/drabetia"))));
        }
    }
}
