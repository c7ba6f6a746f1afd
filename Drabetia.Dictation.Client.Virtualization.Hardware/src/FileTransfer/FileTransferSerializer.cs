using System;
using System.IO;
using System.Text;
using Drabetia.Dictation.Core.Services.Virtualization;

namespace DrabeTia.Client.Virtualization.Hardware.Server.FileTransfer
{
    /// <summary>
    /// A file transfer message: the 8-byte header (MessageType.FileTransfer, then the length of the
    /// whole header), the byte length of the file name, the name (UTF-16), then a piece of the file.
    /// Deserializing appends that piece to the file of that name in the import directory and returns
    /// its path; any other message gives null.
    /// </summary>
    public class FileTransferSerializer : IVirtualChannelSerializer
    {
        private const int FixedHeaderSize = Header.HeaderStructureSize + 4;

        public FileTransferSerializer(string importDirectory)
        {
            ImportDirectory = importDirectory;
        }

        public string ImportDirectory { get; private set; }

        public object Deserialize(byte[] data)
        {
            if (data == null || data.Length < FixedHeaderSize || BitConverter.ToUInt32(data, 0) != (uint)MessageType.FileTransfer)
            {
                return null;
            }

            int headerLength = (int)BitConverter.ToUInt32(data, 4);
            int nameLength = (int)BitConverter.ToUInt32(data, Header.HeaderStructureSize);
            if (headerLength != FixedHeaderSize + nameLength || headerLength > data.Length)
            {
                throw new DeserializationException("The file transfer header is damaged.");
            }

            // Only the file name is kept, so a message cannot write outside the import directory.
            string name = Path.GetFileName(Encoding.Unicode.GetString(data, FixedHeaderSize, nameLength));
            Directory.CreateDirectory(ImportDirectory);
            string path = Path.Combine(ImportDirectory, name);
            using (var file = new FileStream(path, FileMode.Append, FileAccess.Write))
            {
                file.Write(data, headerLength, data.Length - headerLength);
            }
            return path;
        }

        /// <summary>
        /// The message that sends a file: the value is its path.
        /// </summary>
        public byte[] Serialize(object value)
        {
            string path = (string)value;
            byte[] name = Encoding.Unicode.GetBytes(Path.GetFileName(path));
            byte[] content = File.ReadAllBytes(path);
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write((uint)MessageType.FileTransfer);
                writer.Write((uint)(FixedHeaderSize + name.Length));
                writer.Write((uint)name.Length);
                writer.Write(name);
                writer.Write(content);
                writer.Flush();
                return stream.ToArray();
            }
        }
    }
}
