/*
 * Lets callers serialize a single object through a serializer that takes a collection.
 */
using System.Xml;

namespace Drabetia.Dictation.Data.Services.ADODB
{
    /// <summary>
    /// Extends the recordset serializer API
    /// to be more consistent and useful.
    /// </summary>
    public static class RecordsetSerializerExtensions
    {
        /// <summary>
        /// Serializes a single object by wrapping it in an array and passing it
        /// to the serializer.
        /// </summary>
        /// <typeparam name="TDto">Type to be serialized.</typeparam>
        /// <param name="serializer">Serialization service.</param>
        /// <param name="result">Object to be serialized.</param>
        /// <param name="writer">Serialization target.</param>
        /// <returns>The value returned by the serializer.</returns>
        public static int Serialize<TDto>(this IXmlRecordsetSerializer serializer, TDto result,
            XmlTextWriter writer)
        {
            // With TDto given explicitly and an array passed, this extension cannot match, so the
            // call goes to the serializer's own array overload and does not recurse. A null result
            // becomes a one-element array holding null.
            return serializer.Serialize<TDto>(new TDto[] { result }, writer);
        }
    }
}
