/*
 * Pairs property mappings with the string dictionary that DictionaryMapSerializer reads values
 * from by key.
 */
using System.Collections.Generic;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class DictionaryMapModel
    {
        public IEnumerable<DictionaryMapPropertyMetadata> Properties { get; protected internal set; }

        public IDictionary<string, string> Dictionary { get; set; }
    }
}
