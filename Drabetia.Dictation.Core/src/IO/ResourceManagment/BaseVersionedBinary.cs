using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Drabetia.Dictation.Core.IO.ResourceManagment
{
    /// <summary>
    /// A resource kept as a stack of versions; the resource itself reads as its newest version.
    /// </summary>
    public abstract class BaseVersionedBinary : BaseBinaryResource, IVersionedResource
    {
        private readonly List<IBinaryResource> versions = new List<IBinaryResource>();

        /// <summary>
        /// The newest version, or null when there is none.
        /// </summary>
        public IBinaryResource Current
        {
            get { return versions.LastOrDefault(); }
        }

        /// <summary>
        /// The version with that number, or null.
        /// </summary>
        public IBinaryResource this[long version]
        {
            get { return versions.LastOrDefault(resource => resource.Version == version); }
        }

        public abstract IBinaryResource CreateNewVersion(ResourceType type);

        public abstract IBinaryResource AddVersion(IBinaryResource resource);

        /// <summary>
        /// Puts the resource on top of the stack as the newest version, owned by this resource.
        /// </summary>
        protected void AddVersionToStack(IBinaryResource resource)
        {
            resource.ResourceOwner = this;
            versions.Add(resource);
        }

        public override long Version
        {
            get { return Current == null ? 0 : Current.Version; }
        }

        public override ResourceType BinaryType
        {
            get { return Current == null ? ResourceType.Empty : Current.BinaryType; }
        }

        public override long BytesSize
        {
            get { return Current == null ? 0 : Current.BytesSize; }
        }

        public override bool ResourceExists
        {
            get { return Current != null && Current.ResourceExists; }
        }

        public override bool IsReadOnly
        {
            get { return Current != null && Current.IsReadOnly; }
        }

        public override DateTime? LastModifiedDateUtc
        {
            get { return Current == null ? null : Current.LastModifiedDateUtc; }
            set
            {
                if (Current != null)
                {
                    Current.LastModifiedDateUtc = value;
                }
            }
        }

        public override DateTime? LastAccessedDateUtc
        {
            get { return Current == null ? null : Current.LastAccessedDateUtc; }
        }

        public override DateTime? CreatedDateUtc
        {
            get { return Current == null ? null : Current.CreatedDateUtc; }
        }

        /// <summary>
        /// The newest version's stream; a resource with no version throws.
        /// </summary>
        public override Stream GetStream()
        {
            if (Current == null)
            {
                throw new InvalidOperationException("The resource " + FullResourceName + " has no version.");
            }

            return Current.GetStream();
        }

        public IEnumerator<IBinaryResource> GetEnumerator()
        {
            return versions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
