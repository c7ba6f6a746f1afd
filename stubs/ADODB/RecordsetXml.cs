// Stand-in for the ADO (ActiveX Data Objects) COM library: reads and writes a recordset in ADO's
// XML persistence format, an <xml> root holding the rowset schema (s:Schema, one s:AttributeType
// per field in order, its s:datatype carrying dt:type and dt:maxLength) and the rows
// (rs:data/z:row, one attribute per non-null field).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace ADODB
{
    internal static class RecordsetXml
    {
        private const string SchemaNamespace = "uuid:BDC6E3F0-6DA3-11d1-A2A3-00AA00C14882";
        private const string DataTypeNamespace = "uuid:C2F41010-65B3-11d1-A29F-00AA00C14882";
        private const string RowsetNamespace = "urn:schemas-microsoft-com:rowset";
        private const string RowNamespace = "#RowsetSchema";

        /// <summary>How each field type is written: dt:type, rs:dbtype, rs:long and its size.</summary>
        private class XmlType
        {
            public DataTypeEnum Type;
            public string DtType;
            public string DbType;
            public bool Long;
            public int Size;

            public XmlType(DataTypeEnum type, string dtType, string dbType, bool isLong, int size)
            {
                Type = type;
                DtType = dtType;
                DbType = dbType;
                Long = isLong;
                Size = size;
            }
        }

        // The first entry of a dt:type is the one read when rs:dbtype and rs:long match no other.
        private static readonly XmlType[] XmlTypes =
        {
            new XmlType(DataTypeEnum.adVarWChar, "string", null, false, 0),
            new XmlType(DataTypeEnum.adLongVarWChar, "string", null, true, 1073741823),
            new XmlType(DataTypeEnum.adVarChar, "string", "str", false, 0),
            new XmlType(DataTypeEnum.adLongVarChar, "string", "str", true, 2147483647),
            new XmlType(DataTypeEnum.adUnsignedTinyInt, "ui1", null, false, 1),
            new XmlType(DataTypeEnum.adSmallInt, "i2", null, false, 2),
            new XmlType(DataTypeEnum.adInteger, "int", null, false, 4),
            new XmlType(DataTypeEnum.adBigInt, "i8", null, false, 8),
            new XmlType(DataTypeEnum.adSingle, "r4", null, false, 4),
            new XmlType(DataTypeEnum.adDouble, "float", null, false, 8),
            new XmlType(DataTypeEnum.adNumeric, "number", "numeric", false, 19),
            new XmlType(DataTypeEnum.adCurrency, "number", "currency", false, 8),
            new XmlType(DataTypeEnum.adBoolean, "boolean", null, false, 2),
            new XmlType(DataTypeEnum.adDBTimeStamp, "dateTime", "timestamp", false, 16),
            new XmlType(DataTypeEnum.adDate, "dateTime", "variantdate", false, 16),
            new XmlType(DataTypeEnum.adGUID, "uuid", null, false, 16),
            new XmlType(DataTypeEnum.adVarBinary, "bin.hex", null, false, 0)
        };

        public static void Read(string xml, RecordsetClass owner, Fields fields, List<object[]> rows)
        {
            var document = new XmlDocument();
            document.LoadXml(xml);
            var namespaces = new XmlNamespaceManager(document.NameTable);
            namespaces.AddNamespace("s", SchemaNamespace);
            namespaces.AddNamespace("dt", DataTypeNamespace);
            namespaces.AddNamespace("rs", RowsetNamespace);
            namespaces.AddNamespace("z", RowNamespace);

            fields.Clear();
            var attributeNames = new List<string>();
            foreach (XmlElement attributeType in document.SelectNodes("/*/s:Schema/s:ElementType/s:AttributeType", namespaces))
            {
                var datatype = attributeType.SelectSingleNode("s:datatype", namespaces) as XmlElement ?? attributeType;
                var dtType = datatype.GetAttribute("type", DataTypeNamespace);
                var dbType = datatype.GetAttribute("dbtype", RowsetNamespace);
                var isLong = datatype.GetAttribute("long", RowsetNamespace) == "true";
                var type = FindType(dtType == "i4" ? "int" : dtType == "r8" ? "float" : dtType, dbType, isLong);
                // Only dt:type, rs:dbtype, rs:long and dt:maxLength shape a field here. Any
                // rs:precision and rs:scale that ADO writes for numeric fields are ignored, and
                // Write never produces them.
                var maxLength = datatype.GetAttribute("maxLength", DataTypeNamespace);
                var name = attributeType.GetAttribute("name");
                var fieldName = attributeType.HasAttribute("name", RowsetNamespace)
                    ? attributeType.GetAttribute("name", RowsetNamespace) : name;
                fields.Add(new Field(owner, attributeNames.Count, fieldName, type.Type,
                    maxLength.Length > 0 ? int.Parse(maxLength, CultureInfo.InvariantCulture) : type.Size));
                attributeNames.Add(name);
            }

            // Only z:row elements directly under rs:data are read. For a recordset with pending
            // batch changes, ADO nests rows under rs:insert, rs:update or rs:delete inside
            // rs:data, and this stub skips those rows.
            foreach (XmlElement row in document.SelectNodes("/*/rs:data/z:row", namespaces))
            {
                var values = new object[attributeNames.Count];
                for (var i = 0; i < values.Length; i++)
                {
                    var attribute = row.GetAttributeNode(attributeNames[i]);
                    values[i] = attribute == null ? DBNull.Value : Parse(attribute.Value, fields[i].Type);
                }
                rows.Add(values);
            }
        }

        public static string Write(Fields fields, List<object[]> rows)
        {
            var text = new StringWriter(CultureInfo.InvariantCulture);
            var settings = new XmlWriterSettings { Indent = true, IndentChars = "\t", OmitXmlDeclaration = true };
            var attributeNames = new string[fields.Count];
            using (var writer = XmlWriter.Create(text, settings))
            {
                writer.WriteStartElement("xml");
                writer.WriteAttributeString("xmlns", "s", null, SchemaNamespace);
                writer.WriteAttributeString("xmlns", "dt", null, DataTypeNamespace);
                writer.WriteAttributeString("xmlns", "rs", null, RowsetNamespace);
                writer.WriteAttributeString("xmlns", "z", null, RowNamespace);
                writer.WriteStartElement("s", "Schema", SchemaNamespace);
                writer.WriteAttributeString("id", "RowsetSchema");
                writer.WriteStartElement("s", "ElementType", SchemaNamespace);
                writer.WriteAttributeString("name", "row");
                writer.WriteAttributeString("content", "eltOnly");
                for (var i = 0; i < fields.Count; i++)
                {
                    var field = fields[i];
                    var type = Array.Find(XmlTypes, candidate => candidate.Type == field.Type);
                    // A name that cannot be an XML attribute is written as c0, c1 ... with the
                    // field's own name in rs:name.
                    attributeNames[i] = IsXmlName(field.Name) ? field.Name : "c" + i.ToString(CultureInfo.InvariantCulture);
                    writer.WriteStartElement("s", "AttributeType", SchemaNamespace);
                    writer.WriteAttributeString("name", attributeNames[i]);
                    if (attributeNames[i] != field.Name)
                    {
                        writer.WriteAttributeString("rs", "name", RowsetNamespace, field.Name);
                    }
                    writer.WriteAttributeString("rs", "number", RowsetNamespace, (i + 1).ToString(CultureInfo.InvariantCulture));
                    // Every field is written as nullable and writeunknown whatever it holds. ADO
                    // takes these from each field's own attributes and can write others, such as
                    // rs:fixedlength or rs:keycolumn, that this stub never produces.
                    writer.WriteAttributeString("rs", "nullable", RowsetNamespace, "true");
                    writer.WriteAttributeString("rs", "writeunknown", RowsetNamespace, "true");
                    writer.WriteStartElement("s", "datatype", SchemaNamespace);
                    writer.WriteAttributeString("dt", "type", DataTypeNamespace, type.DtType);
                    if (type.DbType != null)
                    {
                        writer.WriteAttributeString("rs", "dbtype", RowsetNamespace, type.DbType);
                    }
                    writer.WriteAttributeString("dt", "maxLength", DataTypeNamespace, field.DefinedSize.ToString(CultureInfo.InvariantCulture));
                    if (type.Long)
                    {
                        writer.WriteAttributeString("rs", "long", RowsetNamespace, "true");
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                writer.WriteStartElement("s", "extends", SchemaNamespace);
                writer.WriteAttributeString("type", "rs:rowbase");
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();

                writer.WriteStartElement("rs", "data", RowsetNamespace);
                foreach (var row in rows)
                {
                    writer.WriteStartElement("z", "row", RowNamespace);
                    for (var i = 0; i < row.Length; i++)
                    {
                        if (row[i] != DBNull.Value)
                        {
                            writer.WriteAttributeString(attributeNames[i], Format(row[i]));
                        }
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return text.ToString();
        }

        private static XmlType FindType(string dtType, string dbType, bool isLong)
        {
            return Array.Find(XmlTypes, type => type.DtType == dtType && (type.DbType ?? "") == dbType && type.Long == isLong)
                ?? Array.Find(XmlTypes, type => type.DtType == dtType)
                ?? XmlTypes[0];
        }

        private static bool IsXmlName(string name)
        {
            try
            {
                XmlConvert.VerifyNCName(name);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static object Parse(string value, DataTypeEnum type)
        {
            var culture = CultureInfo.InvariantCulture;
            switch (type)
            {
                case DataTypeEnum.adUnsignedTinyInt:
                    return byte.Parse(value, culture);
                case DataTypeEnum.adSmallInt:
                    return short.Parse(value, culture);
                case DataTypeEnum.adInteger:
                    return int.Parse(value, culture);
                case DataTypeEnum.adBigInt:
                    return long.Parse(value, culture);
                case DataTypeEnum.adSingle:
                    return float.Parse(value, NumberStyles.Float, culture);
                case DataTypeEnum.adDouble:
                    return double.Parse(value, NumberStyles.Float, culture);
                case DataTypeEnum.adNumeric:
                case DataTypeEnum.adCurrency:
                    return decimal.Parse(value, NumberStyles.Float, culture);
                case DataTypeEnum.adBoolean:
                    return !(value == "0" || string.Equals(value, "false", StringComparison.OrdinalIgnoreCase));
                case DataTypeEnum.adDBTimeStamp:
                case DataTypeEnum.adDate:
                    return XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.Unspecified);
                case DataTypeEnum.adGUID:
                    return Guid.Parse(value);
                case DataTypeEnum.adVarBinary:
                    var bytes = new byte[value.Length / 2];
                    for (var i = 0; i < bytes.Length; i++)
                    {
                        bytes[i] = byte.Parse(value.Substring(i * 2, 2), NumberStyles.HexNumber, culture);
                    }
                    return bytes;
                default:
                    return value;
            }
        }

        private static string Format(object value)
        {
            if (value is DateTime)
            {
                var date = (DateTime)value;
                return date.ToString(date.Millisecond == 0 ? "yyyy-MM-dd'T'HH:mm:ss" : "yyyy-MM-dd'T'HH:mm:ss.fff", CultureInfo.InvariantCulture);
            }
            if (value is bool)
            {
                return (bool)value ? "True" : "False";
            }
            if (value is Guid)
            {
                return ((Guid)value).ToString("B").ToUpperInvariant();
            }
            if (value is byte[])
            {
                var hex = new StringBuilder();
                foreach (var b in (byte[])value)
                {
                    hex.Append(b.ToString("x2", CultureInfo.InvariantCulture));
                }
                return hex.ToString();
            }
            if (value is float || value is double)
            {
                return ((IFormattable)value).ToString("R", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
