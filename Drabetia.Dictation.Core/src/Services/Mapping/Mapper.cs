/*
 * Builds per-property mapping metadata through fluent calls. BaseMap.Map turns a property
 * expression into an accessor, wraps it in a new metadata object and adds it to a hash set. Set
 * equality rests only on the accessor and the metadata's runtime type, so mapping the same
 * property twice throws MappingException. RegistryMap also records a base key path and a default
 * location. GetMapModel packs those two values and the live mapping set into a RegistryMapModel
 * for a registry serializer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Drabetia.Dictation.Core.Errors;
using Drabetia.Dictation.Core.Services.Serialization;

namespace Drabetia.Dictation.Core.Services.Mapping
{
	public class BaseMap<T,TMetadata> : IMap<T,TMetadata> where TMetadata : MapPropertyMetadata, new()
	{
		protected internal ISet<TMetadata> Mappings { get; set; }

		public BaseMap()
		{
			Mappings = new HashSet<TMetadata>();
		}

		/// <summary>
		/// Returns the new metadata so the caller can chain its setters, for example Map(x =&gt;
		/// x.Name).WithName(...).Required().
		/// </summary>
		public TMetadata Map(System.Linq.Expressions.Expression<Func<T, object>> fromExpression)
		{
			var metadata = new TMetadata();
            metadata.PropertyInfo = PropertyAccessorFactory.Factory(fromExpression);

			// HashSet.Add returns false when an equal metadata is already present. That depends on
			// MapPropertyMetadata.Equals, and so on how IPropertyAccessor defines equality.
			if (!Mappings.Add(metadata))
			{
				throw new MappingException("You cannot map property {0} as it's already been mapped.", metadata.PropertyInfo.Name);
			}

			return metadata;
		}

    	/// <summary>
    	/// Returns the set itself, so properties mapped after this call also appear through the
    	/// returned sequence.
    	/// </summary>
    	public IEnumerable<TMetadata> GetMappings()
		{
			return Mappings;
		}	
	}

    public class MapMetadata
	{
	}

	public class MapPropertyMetadata
	{
        public IPropertyAccessor PropertyInfo { get; set; }

		protected bool Equals(MapPropertyMetadata other)
		{
			// Static object.Equals treats two null accessors as equal, so two metadata objects
			// without an accessor would count as duplicates.
			return Equals(PropertyInfo, other.PropertyInfo);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// Comparing runtime types makes metadata of different subclasses unequal even when
			// they wrap the same accessor.
			if (obj.GetType() != GetType()) return false;
			return Equals((MapPropertyMetadata) obj);
		}

		public override int GetHashCode()
		{
			// A null accessor hashes to 0, which matches the null-equals-null case in Equals.
			return PropertyInfo != null ? PropertyInfo.GetHashCode() : 0;
		}
	}

	public class MappingException : DictationException
	{
		public MappingException(string message)
			: base(message)
		{
		}

		public MappingException(string message, params object[] args)
			: base(message, args)
		{
		}

		public MappingException(Exception innerException, string message, params object[] args)
			: base(innerException, message, args)
		{
		}

		public MappingException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected MappingException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public MappingException()
		{
		}
	}

	public class RegistryMap<T> : BaseMap<T,RegistryMapPropertyMetadata>, IRegistryMap<RegistryMapModel>
	{
		private string baseKeyPath;
		/// <summary>
		/// Stays at the enum's default value unless DefaultLocation is called.
		/// </summary>
		private RegistryLocation defaultLocation;

		public RegistryMapModel GetMapModel()
		{
			// The key path and location are copied as they are at call time. Properties refers to
			// the same set that Map keeps adding to.
			var mapModel = new RegistryMapModel
			{
                Properties = GetMappings(),
				BaseKeyPath = baseKeyPath,
				DefaultLocation = defaultLocation
			};

			return mapModel;
		}

		public RegistryMap<T> BaseKeyPath(string path)
		{
			baseKeyPath = path;
			return this;
		}

		public RegistryMap<T> DefaultLocation(RegistryLocation registryLocation)
		{
			defaultLocation = registryLocation;
			return this;
		}
	}

	public class RegistryMapModel
	{
        public IEnumerable<RegistryMapPropertyMetadata> Properties { get; protected internal set; }
		public RegistryLocation DefaultLocation { get; set; }
		public string BaseKeyPath { get; set; }
    }

	public class RegistryMapPropertyMetadata : MapPropertyMetadata
	{
        public string Name { get; set; }
		public RegistryLocation Location { get; set; }

		public RegistryMapPropertyMetadata()
		{
			// Each property starts at RegistryLocation.All, and the list is created here so
			// TransformWith can add to it without a null check.
			Location = RegistryLocation.All;
			Transformers = new List<SerializationPropertyTransformer>();
		}

		public RegistryMapPropertyMetadata WithName(string name)
		{
			Name = name;
			return this;
		}

		public RegistryMapPropertyMetadata ToLocation(RegistryLocation registryLocation)
		{
			Location = registryLocation;
			return this;
		}

		public RegistryMapPropertyMetadata Encrypt(int encryptionMagicNumber)
		{
			EncryptionNumber = encryptionMagicNumber;
			return this;
		}

		public int EncryptionNumber { get; set; }

		/// <summary>
		/// Each call appends one transformer, so calling it repeatedly stacks transformers in the
		/// order they were added.
		/// </summary>
		public RegistryMapPropertyMetadata TransformWith(Func<object, object, object> func, SerializationDirection serialization)
		{
			Transformers.Add(new SerializationPropertyTransformer(func, serialization));
			return this;
		}

		/// <summary>
		/// The setter is protected, so outside code changes transformers only through
		/// TransformWith.
		/// </summary>
		public IList<SerializationPropertyTransformer> Transformers { get; protected set; }

		public RegistryMapPropertyMetadata Required()
		{
			IsRequired = true;
			return this;
		}

		public bool IsRequired { get; set; }
		public Type TypeConverter { get; set; }

		public bool IsReadOnly { get; set; }

		public RegistryMapPropertyMetadata UseTypeConverter(Type type)
		{
			TypeConverter = type;
			return this;
		}

		public RegistryMapPropertyMetadata ReadOnly()
		{
			IsReadOnly = true;
			return this;
		}
	}

	public class SerializationPropertyTransformer
	{
		public SerializationPropertyTransformer(Func<object, object, object> func, SerializationDirection direction)
		{
			Function = func;
			Direction = direction;
		}

		public Func<object, object, object> Function { get; set; }
		public SerializationDirection Direction { get; set; }
	}
}
