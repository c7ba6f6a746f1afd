using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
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
            // The binder lets the formatter build only the project's own types and the plain values
            // they carry, so the other party cannot make it create any other type.
            formatter = new BinaryFormatter { Binder = new MessageTypeBinder() };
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
            var stream = new MemoryStream(1400);
            formatter.Serialize(stream, value);
            return stream.ToArray();
        }

        /// <summary>
        /// Binds the types of the project's assemblies (named Drabetia.*) and the framework's
        /// primitives, strings, decimals, dates, time spans and Guids (and arrays of them); any
        /// other type refuses the data.
        /// </summary>
        private sealed class MessageTypeBinder : SerializationBinder
        {
            private static readonly Type[] valueTypes = { typeof(string), typeof(decimal), typeof(DateTime), typeof(TimeSpan), typeof(Guid) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                bool own = new AssemblyName(assemblyName).Name.StartsWith("Drabetia.", StringComparison.OrdinalIgnoreCase);
                Type type = own || assemblyName.StartsWith("mscorlib,", StringComparison.Ordinal) ? Type.GetType(typeName + ", " + assemblyName) : null;
                Type element = type != null && type.IsArray ? type.GetElementType() : type;
                if (element != null && (own || element.IsPrimitive || Array.IndexOf(valueTypes, element) >= 0))
                {
                    return type;
                }

                throw new SerializationException(string.Format("The type {0}, {1} is not sent on a virtual channel.", typeName, assemblyName));
            }
        }
    }
}
