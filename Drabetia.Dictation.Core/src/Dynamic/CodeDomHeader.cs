/*
 * Holds compiler provider options and assembly references, and converts them to and from XML with
 * XmlSerializer over UTF-8 resources. The string overload copies the text into an in-memory
 * resource and reuses the resource overload. DotNetCompiler feeds it the text found between a
 * source file's COMPILER_PARAMETERS and endif markers.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Drabetia.Dictation.Core.IO.ResourceManagment;

namespace Drabetia.Dictation.Core.Dynamic
{
    public class CodeDomHeader
    {
        public List<Option> ProviderOptions { get; set; }

        public List<string> AssemblyReferences { get; set; }

        // ReSharper disable once MemberCanBePrivate.Global
        public CodeDomHeader()
        {
            // Starting with empty lists lets a header that omits either element come back with
            // empty lists rather than null, so ProcessCodeDomHeader can loop over them without
            // checks.
            ProviderOptions = new List<Option>();
            AssemblyReferences = new List<string>();
        }

        /// <summary>
        /// Each option is one name-value pair, both strings, written as child elements by
        /// XmlSerializer.
        /// </summary>
        public struct Option
        {
            public string Name { get; set; }

            public string Value { get; set; }
        }

        public static void Serialize(CodeDomHeader instance, IBinaryResource resource)
        {
            using (var stream = resource.GetWriteOnlyStream())
            using (var writer = new StreamWriter(stream, Encoding.UTF8))
            {
                var serializer =
                    new XmlSerializer(typeof (CodeDomHeader));
                serializer.Serialize(writer, instance);
            }
        }

        public static CodeDomHeader Deserialize(IBinaryResource resource)
        {
            using (var stream = resource.GetReadOnlyStream())
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            using (var xmlReader = XmlReader.Create(reader,
                new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                var serializer =
                    new XmlSerializer(typeof (CodeDomHeader));
                return (CodeDomHeader) serializer.Deserialize(xmlReader);
            }
        }

        /// <summary>
        /// Directly deserializes a string value for convenience.
        /// </summary>
        public static CodeDomHeader Deserialize(string xmlDocumentString)
        {
            // The text is stored as UTF-8 bytes, matching the encoding the resource overload reads
            // with.
            var resource = new IO.ResourceManagment.Buffer.ByteBinaryResource();
            resource.SetString(xmlDocumentString, Encoding.UTF8);
            return Deserialize(resource);
        }
    }
}
