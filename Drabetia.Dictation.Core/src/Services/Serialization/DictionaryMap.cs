/*
 * Builds a DictionaryMapModel holding only the property mappings; callers fill its Dictionary
 * before DictionaryMapSerializer reads from it.
 */
using Drabetia.Dictation.Core.Services.Mapping;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class DictionaryMap<T> : BaseMap<T, DictionaryMapPropertyMetadata>, IRegistryMap<DictionaryMapModel>
    {
        public DictionaryMapModel GetMapModel()
        {
            return new DictionaryMapModel
                {
                    Properties = GetMappings()
                };
        }
    }
}
