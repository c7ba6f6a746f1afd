/*
 * Fills model properties from string dictionary entries, using the mappings in a
 * DictionaryMapModel.
 */
using System.Text;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class DictionaryMapSerializer
    {
        public void Deserialize<TModel>(DictionaryMapModel mapModel, TModel model)
        {
            foreach (DictionaryMapPropertyMetadata property in mapModel.Properties)
            {
                string value;
                if (property.CombineKeys != null && property.CombineKeys.Count > 0)
                {
                    // Each combined key's value is appended with a trailing space and the result
                    // is trimmed; for example, keys First and Last holding "Ann" and "Lee" give
                    // "Ann Lee". Combined keys go through the indexer, so they are not skipped
                    // when absent, unlike the single-key branch.
                    var sb = new StringBuilder();

                    foreach (string key in property.CombineKeys)
                    {
                        sb.Append(mapModel.Dictionary[key]).Append(" ");
                    }

                    value = sb.ToString().Trim();
                }
                else
                {
                    string name = property.Name ?? property.PropertyInfo.Name;
                    if (!mapModel.Dictionary.TryGetValue(name, out value))
                    {
                        continue;
                    }
                }

                // The transform sees the raw string before it is converted to the property type.
                if (property.Transform != null)
                {
                    value = property.Transform(value);
                }

                object validObject = SerializationHelper.ConvertFromString(property.PropertyInfo, value);
                property.PropertyInfo.SetValue(model, validObject, null);
            }
        }
    }
}
