using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace DrabeTia.Libraries.Utility
{
    public class CloningHelper
    {
        /// <summary>
        /// Create a clone of the object that is passed in as an argument.
        /// </summary>
        /// <param name="original">The object passed in gets cloned.</param>
        /// <returns>A clone of the object that is passed in as an argument.</returns>
        public static object Clone(object original)
        {
            object returnValue = null;

            // The stream only lives for the round trip; the clone holds no reference to it, so
            // disposing it here does not affect the result.
            using (MemoryStream stream = new MemoryStream())
            {
                // The object graph must be marked serializable; otherwise Serialize throws and no
                // partial clone is returned.
                BinaryFormatter formatter = new BinaryFormatter();

                // Serialize object into memory stream
                formatter.Serialize(stream, original);

                // Reset the position of the memory stream
                stream.Seek(0, SeekOrigin.Begin);

                // Deserialize object into a new object - our "deep clone"
                returnValue = formatter.Deserialize(stream);
            }

            return returnValue;
        }
    }
}
