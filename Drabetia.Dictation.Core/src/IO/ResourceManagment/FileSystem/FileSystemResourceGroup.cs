/*
 * Groups versioned resources that live as subdirectories of one folder. The constructor creates
 * the folder if needed and registers every existing subdirectory through ProduceResourceManager.
 * That method caches each resource by name and attaches this group as its owner. Clear deletes the
 * folder recursively and empties the cache. The group has no stream of its own, so its byte access
 * always fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Drabetia.Dictation.Core.IO.ResourceManagment.FileSystem
{
    /// <summary>Provides a very basic means of grouping file system objects together</summary>
    public class FileSystemResourceGroup : BaseResourceGroup {
        /// <summary>
        /// Cache of resources by subdirectory name, using case-sensitive ordinal keys; enumeration
        /// returns only what is cached here and does not rescan the disk.
        /// </summary>
        readonly Dictionary<string, IVersionedResource> _mediaDictionary = new Dictionary<string, IVersionedResource>(); 

        private readonly string _directoryPath;

        public FileSystemResourceGroup(string directoryPath) {
            if ( string.IsNullOrEmpty( directoryPath ) ) {
                throw new ArgumentNullException( "directoryPath" );
            }

            // The last path segment becomes the group name, for example "data\jobs" gives "jobs";
            // a trailing separator gives an empty name.
            Name = Path.GetFileName( directoryPath );
            _directoryPath = directoryPath;

            // This does nothing if the folder already exists, so opening an existing group keeps
            // its contents.
            Directory.CreateDirectory(_directoryPath);

            var directories = from directory in Directory.GetDirectories( _directoryPath ) select new DirectoryInfo( directory ).Name;

            foreach ( string directory in directories ) {
                ProduceResourceManager( directory );
            }
        }

        protected override IVersionedResource ProduceResourceManager(string resourceName) {
            IVersionedResource resource;

            // Repeated requests for the same name return the cached instance instead of creating a
            // second one over the same folder.
            if ( !_mediaDictionary.TryGetValue( resourceName, out resource ) ) {
                resource = new FileSystemVersionedResource( Path.Combine( _directoryPath, resourceName ) );
                _mediaDictionary.Add( resourceName, resource );
            }

            // The owner is set on every call, including for cached entries, so FullResourceName is
            // prefixed with this group's name.
            resource.ResourceOwner = this;

            return resource;
        }

        public override IEnumerator<IVersionedResource> GetEnumerator() {
            return _mediaDictionary.Values.GetEnumerator();
        }

        public override bool ResourceExists {
            get { return Directory.Exists( _directoryPath ); }
        }

        public override bool IsReadOnly {
            get { return false; }
        }

        public override DateTime? LastModifiedDateUtc {
            get { return ResourceExists == false ? default(DateTime?) : Directory.GetLastWriteTimeUtc( _directoryPath ); } 
            // A null value leaves the folder's timestamp unchanged.
            set {
                if ( value.HasValue ) {
                    Directory.SetLastWriteTimeUtc( _directoryPath, value.Value );
                }}
            }

        public override DateTime? LastAccessedDateUtc
        {
            get { return ResourceExists == false ? default(DateTime?) : Directory.GetLastAccessTimeUtc(_directoryPath); }
        }

        public override DateTime? CreatedDateUtc
        {
            get { return ResourceExists == false ? default(DateTime?) : Directory.GetCreationTimeUtc(_directoryPath); }
        }

        protected override void Clear() {
            base.Clear();

            if (Directory.Exists( _directoryPath ) )
            {
                // Deletes the folder recursively with everything in it; the cached dictionary
                // entries are dropped as well.
                Directory.Delete( _directoryPath, true );
            }

            // Cached resources are dropped even when the folder was already gone, so enumeration
            // becomes empty.
            _mediaDictionary.Clear();
        }

        public override Stream GetStream()
        {
            // The group is a folder and has no byte content of its own.
            throw new NotSupportedException();
        }

        public override Byte[] GetBytes() {

            // GetStream always throws NotSupportedException here, so this method does too.
            using ( var stream = GetStream() )
            using ( var outputStream = new MemoryStream() ) {
                stream.CopyTo( outputStream );
                return outputStream.ToArray();
            }
        }
    }
}
