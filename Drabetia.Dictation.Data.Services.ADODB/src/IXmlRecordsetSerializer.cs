using System.Collections.Generic;
using System.Xml;

namespace Drabetia.Dictation.Data.Services.ADODB
{
    /// <summary>
    /// Writes objects to XML as the rows of a recordset.
    /// </summary>
    public interface IXmlRecordsetSerializer
    {
        /// <summary>
        /// Serializes the objects as recordset rows.
        /// </summary>
        /// <typeparam name="TDto">Type to be serialized.</typeparam>
        /// <param name="results">Objects to be serialized, one row each.</param>
        /// <param name="writer">Serialization target.</param>
        /// <returns>The number of rows written.</returns>
        int Serialize<TDto>(IEnumerable<TDto> results, XmlTextWriter writer);
    }
}
