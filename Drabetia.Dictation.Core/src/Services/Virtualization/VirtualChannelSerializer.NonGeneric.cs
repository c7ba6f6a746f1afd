/*
 * Converts objects to and from byte arrays for channel messages using one shared BinaryFormatter.
 * Serialize writes into a memory stream and returns its contents. Deserialize reads one object
 * graph; on any failure it logs the error and rethrows a DeserializationException that includes
 * the raw bytes decoded as UTF-16.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using Drabetia.Dictation.Core.Services.Logging;

namespace Drabetia.Dictation.Core.Services.Virtualization
{
    public class VirtualChannelSerializer : IVirtualChannelSerializer
    {
        private readonly BinaryFormatter formatter;

        public VirtualChannelSerializer()
        {
            formatter = new BinaryFormatter();
        }

        public object Deserialize(byte[] data)
        {
            try
            {
                var memoryStream = new MemoryStream(data);
                return formatter.Deserialize(memoryStream);
            }
            catch (Exception e)
            {
                DictationEventLog.Error(e, "VirtualChannelBase.Deserialize error");

                throw new DeserializationException(e,
                    "Exception when de-serializing data to an object. Data: {0}",
                    Encoding.Unicode.GetString(data));
            }
        }
        
        public byte[] Serialize(object value)
        {
            // 1400 is only the initial capacity; the stream grows for larger graphs.
            var stream = new MemoryStream(1400);
            formatter.Serialize(stream, value);
            return stream.ToArray();
        }
    }
}
