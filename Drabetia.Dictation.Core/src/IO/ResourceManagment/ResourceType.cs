/*
 * Holds a file-extension-style resource type, normalized by stripping leading dots and
 * lowercasing. An empty or whitespace value becomes the empty type. ToString adds a single leading
 * dot back, which is the form used when the type is appended to resource names. Equality accepts
 * raw strings as well as other instances, and both are normalized before comparing. In XML the
 * type is stored as a Type attribute without the dot.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Drabetia.Dictation.Core.IO.ResourceManagment
{
    public class ResourceType : IXmlSerializable
    {
        public static readonly ResourceType Empty = (ResourceType) string.Empty; 
        /// <summary>
        /// Mixed-case values such as "Wsj" and "Wav" are lowercased by the constructor, so they
        /// match "wsj" and "wav".
        /// </summary>
        public static readonly ResourceType Vox = (ResourceType) "vox"; 
        public static readonly ResourceType Wsj = (ResourceType) "Wsj";
        public static readonly ResourceType Wav = (ResourceType) "Wav";
        public static readonly ResourceType Mp3 = (ResourceType) "mp3";
        public static readonly ResourceType Sd = (ResourceType) "sd";
        public static readonly ResourceType Rtf = (ResourceType) "rtf";
        public static readonly ResourceType Xml = (ResourceType) "xml";

        public string Type { get; private set; }

        public ResourceType() {
            Type = SterilizeString(string.Empty);
        }

        public ResourceType(string extension) {
            Type = SterilizeString(extension);
        }

        public static implicit operator string(ResourceType rt) {
            // Lets a type be concatenated as its dotted form, for example Mp3 gives ".mp3" and
            // Empty gives "".
            return rt.ToString();
        }

        public static implicit operator ResourceType(string extension)
        {
            return new ResourceType(extension);
        }

        public override string ToString()
        {
            // The empty type gives an empty string rather than a lone dot, so names without an
            // extension keep no trailing dot.
            if (string.IsNullOrWhiteSpace(Type))
            {
                return string.Empty;
            }

            return "." + Type;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override bool Equals(object obj) {
            if (obj == null) return false;

            if ( obj is string ) {
                // A raw string is normalized first, so ".WAV", "wav" and "..Wav" all equal Wav.
                string other = SterilizeString( obj as string  );
                return Type.Equals( other );
            }

            if ( obj is ResourceType ) {
                ResourceType type = (ResourceType)obj;
                return Type.Equals( type.Type );
            }

            return false;
        }

        private string SterilizeString(string @string) {
            if ( string.IsNullOrWhiteSpace( @string ) ) {
                return String.Empty;
            }

            // Examples: "..Mp3" becomes "mp3", and ".RTF" becomes "rtf".
            return @string.TrimStart( '.' ).ToLower();
        }

        #region Implementation of IXmlSerializable

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            if (reader.MoveToContent() == XmlNodeType.Element) {
                // A missing Type attribute gives null, which becomes the empty type.
                Type = SterilizeString(reader["Type"]);
                // Skips past the whole element so the reader ends on the next node.
                reader.Skip();
            }
          
        }

        void IXmlSerializable.WriteXml(XmlWriter writer) {
            // Writes the normalized type without its dot; ReadXml accepts it either way because
            // leading dots are stripped.
            writer.WriteAttributeString( "Type", Type );
        }
        #endregion
    }
}
