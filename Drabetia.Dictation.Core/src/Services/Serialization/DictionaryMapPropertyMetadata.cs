/*
 * Describes how one property is filled from a string dictionary: either a key set via Named or
 * several keys joined via Combine, plus an optional Transform.
 */
using System;
using System.Collections.Generic;
using Drabetia.Dictation.Core.Services.Mapping;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class DictionaryMapPropertyMetadata : MapPropertyMetadata
    {
        public DictionaryMapPropertyMetadata Named(string name)
        {
            Name = name;
            return this;
        }

        public string Name { get; set; }

        /// <summary>
        /// During deserialization, a non-empty key list takes precedence over Name.
        /// </summary>
        public void Combine(params string[] keys)
        {
            CombineKeys = keys;
        }

        public IList<string> CombineKeys { get; set; }

        public void TransformWith(Func<string, string> transform)
        {
            Transform = transform;
        }

        public Func<string, string> Transform { get; set; }
    }
}
