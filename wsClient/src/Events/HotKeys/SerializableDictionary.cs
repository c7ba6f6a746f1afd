/*
 * Lets a generic dictionary pass through XmlSerializer by writing each entry as an item element
 * that holds a key element and a value element. Keys and values each get their own XmlSerializer.
 * ReadXml adds entries read in that same layout to the existing contents. GetAdditionalTypes
 * supplies extra known types to both serializers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace DrabeTia.Client.Events.HotKeys
{
	[XmlRoot("dictionary")]
	public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
	{
		const string itemElementName = "item";
		const string keyElementName = "key";
		const string valueElementName = "value";

		protected virtual IEnumerable<Type> GetAdditionalTypes()
		{
			return Enumerable.Empty<Type>();
		}

		#region IXmlSerializable Members

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			XmlSerializer keySerializer = new XmlSerializer(typeof(TKey), GetAdditionalTypes().ToArray());
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue), GetAdditionalTypes().ToArray());

			// Taken before Read, because an empty element has no end tag: once past it there is
			// nothing left to consume, and ReadEndElement would fail.
			bool isEmpty = reader.IsEmptyElement;

			reader.Read();

			if(isEmpty) return;

			while(reader.NodeType != XmlNodeType.EndElement)
			{
				reader.ReadStartElement(itemElementName);

				reader.ReadStartElement(keyElementName);
				TKey key = (TKey)keySerializer.Deserialize(reader);
				reader.ReadEndElement();

				reader.ReadStartElement(valueElementName);
				TValue value = (TValue)valueSerializer.Deserialize(reader);
				reader.ReadEndElement();

				// Dictionary.Add throws on a key already present, including one added before
				// ReadXml ran.
				Add(key, value);

				reader.ReadEndElement();
				reader.MoveToContent();
			}
			reader.ReadEndElement();
		}

		/// <summary>
		/// Writes only item elements; the enclosing element is written by the caller, which is the
		/// element ReadXml expects around the items.
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			XmlSerializer keySerializer = new XmlSerializer(typeof(TKey), GetAdditionalTypes().ToArray());
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue), GetAdditionalTypes().ToArray());

			foreach (TKey key in Keys)
			{
				writer.WriteStartElement(itemElementName);

				writer.WriteStartElement(keyElementName);
				keySerializer.Serialize(writer, key);
				writer.WriteEndElement();

				writer.WriteStartElement(valueElementName);
				valueSerializer.Serialize(writer, this[key]);
				writer.WriteEndElement();

				writer.WriteEndElement();
			}
		}

		#endregion
	}
}
