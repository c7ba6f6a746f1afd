/*
 * Keeps every version of a resource as a separate file in one directory. Each file is named by its
 * version in ticks, zero-padded to 20 digits and followed by the type's extension, so the name
 * alone carries the version back when the file is reloaded. Construction or ReadXml scans the
 * directory in sorted name order and pushes a FileSystemBinaryResource for each file.
 * CreateNewVersion and AddVersion create new files and push them the same way, and XML
 * serialization stores only the directory path.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Drabetia.Dictation.Core.ExtensionMethods;
using Drabetia.Dictation.Core.Services.Logging;

namespace Drabetia.Dictation.Core.IO.ResourceManagment.FileSystem
{

    public class FileSystemVersionedResource : BaseVersionedBinary, IXmlSerializable
    {
        private static readonly ILogger Logger = LogManager.GetLogger();
        private string _directoryPath;

        
        public FileSystemVersionedResource()
        {
            // As resource is using IXmlSerializble interface, there must be a public parameterless contructor.
        }

        /// <summary>
        ///Loads all FileSystemBinaryResources that match the file name format
        /// </summary>
        /// <param name="directoryPath">Path to find FileSystemBinaryResource in</param>
        public FileSystemVersionedResource(string directoryPath)
        {
            //Find all files that match file resource format
            DicoverResources(directoryPath);
        }

        private void DicoverResources(string directoryPath)
        {
            if (string.IsNullOrEmpty(directoryPath))
                throw new ArgumentNullException("directoryPath");

            // Name is the last segment of the directory path. The directory is created if missing,
            // so a path that does not exist yet yields an empty history instead of an exception.
            Name = Path.GetFileName(directoryPath);
            _directoryPath = directoryPath;
            Directory.CreateDirectory(_directoryPath);

            var v = Directory.GetFiles(_directoryPath);
            // Because the names are zero-padded numbers, lexicographic order of the paths follows
            // version order, so versions are pushed oldest first.
            Array.Sort(v, StringExtensions.CompareLexicographically);
            //order by name
            foreach (var f in v)
            {
                //create resource
                AddVersionToStack(new FileSystemBinaryResource(f));
            }
        }

 



        public override IBinaryResource CreateNewVersion(ResourceType type)
        {
            var utcNow = DateTime.Now.ToUniversalTime();
            // For example, 638000000000000000 ticks become 00638000000000000000 followed by the
            // type's extension, which Initalize later parses back into the version.
            var fileName = utcNow.Ticks.ToString().PadLeft(20, '0') + (string)type;
            var filePath = Path.Combine(_directoryPath, fileName);

            var v = new FileSystemBinaryResource(filePath) {ResourceOwner = this};
            AddVersionToStack(v);
            return v;
        }


        public override IBinaryResource AddVersion(IBinaryResource resource)
        {
            // An incoming resource whose version equals the current Version or is older than it is
            // deleted and null is returned, so callers must check for null.
            if (Version == resource.Version)
            {
                resource.Delete(); //duplicate
                return null;
            }

            if (Version > resource.Version)
            {
                Logger.Debug("Attempting to add resource with a older version as the current version, resource will not be over written.");
                resource.Delete(); //duplicate
                return null;
            }
            
            //Construct new file path
            var fileName = resource.Version.ToString().PadLeft(20, '0') + (string)resource.BinaryType;
            // The file name encodes resource.Version, so the new FileSystemBinaryResource reads
            // that same version back from its name.
            var filePath = Path.Combine(_directoryPath, fileName);

            var newResource = new FileSystemBinaryResource(filePath);
            BaseBinaryResource.CopyResource(resource, newResource, BaseBinaryResource.BufferingBehavour.AutoDetect);
            AddVersionToStack(newResource);

            return newResource;
        }

        protected override void Clear()
        {
            // Deletes the whole directory recursively, including any other files it holds.
            if (Directory.Exists(_directoryPath))
                Directory.Delete(_directoryPath, true);
        }

  
        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == GetType().Name)
            {
                var directoryPath = reader["DirectoryPath"];
                if (string.IsNullOrWhiteSpace(directoryPath))
                    throw new System.Runtime.Serialization.SerializationException("Can not parse FileSystemVersionedResource as its does not contain a file path");
                DicoverResources(directoryPath);
                reader.Skip();
            }
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("DirectoryPath", _directoryPath);
        }

    }
}
