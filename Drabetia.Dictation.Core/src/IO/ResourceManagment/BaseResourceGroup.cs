using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Drabetia.Dictation.Core.IO.ResourceManagment
{
    /// <summary>
    /// A named group of versioned resources, looked up by resource name.
    /// </summary>
    public abstract class BaseResourceGroup : BaseBinaryResource, IResourceGroup
    {
        /// <summary>
        /// Returns the versioned resource of that name, made when it did not exist yet.
        /// </summary>
        public IVersionedResource this[string resourceId]
        {
            get { return ProduceResourceManager(resourceId); }
        }

        protected abstract IVersionedResource ProduceResourceManager(string resourceName);

        public abstract IEnumerator<IVersionedResource> GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Adds each resource as a version of the group's resource of the same name.
        /// </summary>
        public void MergeCollection(IEnumerable<IBinaryResource> mergeCollection)
        {
            foreach (var resource in mergeCollection)
            {
                this[resource.Name].AddVersion(resource);
            }
        }

        public override long BytesSize
        {
            get { return this.Sum(resource => resource.BytesSize); }
        }

        /// <summary>
        /// Deletes every resource of the group.
        /// </summary>
        protected override void Clear()
        {
            foreach (var resource in this.ToList())
            {
                resource.Delete();
            }
        }
    }
}
