/*
 * Contracts for stored binary data. IBinaryResource exposes metadata, streams, byte and string
 * access, MD5 hashes and XML serialization. IVersionedResource enumerates the versions of one
 * resource, looks them up by version number and adds or creates new ones. IResourceGroup
 * enumerates versioned resources, finds one by string id and merges other resources in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Drabetia.Dictation.Core.IO.ResourceManagment
{
	public interface IBinaryResource : IXmlSerializable
	{
		event EventHandler ResourceDeleted;

		IBinaryResource ResourceOwner { get; set; }

		long Version { get; }

		string FullResourceName { get; }

		string ResourceName { get; }

		string Name { get; }

		object Tag { get; set; }

		ResourceType BinaryType { get; }

		bool ResourceExists { get; }

		bool IsReadOnly { get; }

		/// <summary>
		/// The only settable date; the created and last accessed dates are read-only, and all three
		/// are nullable.
		/// </summary>
		DateTime? LastModifiedDateUtc { get; set; }

		DateTime? LastAccessedDateUtc { get; }

		DateTime? CreatedDateUtc { get; }

		long BytesSize { get; }

		void Delete();

		Stream GetStream();

		Stream GetReadOnlyStream();

		Stream GetWriteOnlyStream();

		TextReader GetEncodingReader(Encoding encoding);

		byte[] GetBytes();

		string GetString(Encoding encoding);

		void SetBytes(byte[] bufferBytes);

		void SetString(string encodedText, Encoding encoding);

		byte[] GetMd5HashBytes();

		string GetMd5HashString();

		byte[] GetQuickMd5HashBytes();

		string GetQuickMd5HashString();

		Stream SerializeResource();
	}

	/// <summary>
	/// A group is itself an IBinaryResource, so it can be passed anywhere a single resource is
	/// expected.
	/// </summary>
	public interface IResourceGroup : IEnumerable<IVersionedResource>, IBinaryResource
	{
		IVersionedResource this[string resourceId] { get; }

		void MergeCollection(IEnumerable<IBinaryResource> mergeCollection);
	}

	public interface IVersionedResource : IBinaryResource, IEnumerable<IBinaryResource>
	{
		IBinaryResource Current { get; }

		IBinaryResource this[long version] { get; }

		IBinaryResource CreateNewVersion(ResourceType type);

		IBinaryResource AddVersion(IBinaryResource resource);
	}
}
