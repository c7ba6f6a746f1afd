// Stand-in dictation server: writes rows as a recordset in ADO's XML persistence format, the way
// the server's pages answer GetData. The columns, their order and types come from a DTO of the
// data contract: each property with a [DisplayName] is a column, in declaration order (a base
// class's first); a row is a column-name-to-value table, a missing value a null (no attribute),
// except in value-type columns, which carry the type's default.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;

namespace DrabeTia.Server
{
    internal static class RecordsetWriter
    {
        private const string SchemaNamespace = "uuid:BDC6E3F0-6DA3-11d1-A2A3-00AA00C14882";
        private const string DataTypeNamespace = "uuid:C2F41010-65B3-11d1-A29F-00AA00C14882";
        private const string RowsetNamespace = "urn:schemas-microsoft-com:rowset";
        private const string RowNamespace = "#RowsetSchema";

        private class Column
        {
            public string Name;
            public Type Type;
            public bool Nullable;
            public int Length;
        }

        public static string Write(Type dto, IEnumerable<IDictionary<string, object>> rows)
        {
            var columns = Columns(dto);
            var text = new StringWriter(CultureInfo.InvariantCulture);
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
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
                for (var i = 0; i < columns.Count; i++)
                {
                    writer.WriteStartElement("s", "AttributeType", SchemaNamespace);
                    writer.WriteAttributeString("name", columns[i].Name);
                    writer.WriteAttributeString("rs", "number", RowsetNamespace, (i + 1).ToString(CultureInfo.InvariantCulture));
                    // Every column is declared nullable here, whatever Column.Nullable says; ADO's
                    // own persistence writes rs:nullable only for columns that allow null.
                    writer.WriteAttributeString("rs", "nullable", RowsetNamespace, "true");
                    writer.WriteStartElement("s", "datatype", SchemaNamespace);
                    WriteType(writer, columns[i]);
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
                    foreach (var column in columns)
                    {
                        var value = Format(row, column);
                        if (value != null)
                        {
                            writer.WriteAttributeString(column.Name, value);
                        }
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return text.ToString();
        }

        private static List<Column> Columns(Type dto)
        {
            var types = new List<Type>();
            for (var type = dto; type != null && type != typeof(object); type = type.BaseType)
            {
                types.Insert(0, type);
            }
            var columns = new List<Column>();
            foreach (var type in types)
            {
                foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).OrderBy(p => p.MetadataToken))
                {
                    var name = property.GetCustomAttribute<DisplayNameAttribute>();
                    if (name == null)
                    {
                        continue;
                    }
                    var underlying = System.Nullable.GetUnderlyingType(property.PropertyType);
                    var length = property.GetCustomAttribute<StringLengthAttribute>();
                    columns.Add(new Column
                    {
                        Name = name.DisplayName,
                        Type = underlying ?? property.PropertyType,
                        Nullable = underlying != null || !property.PropertyType.IsValueType,
                        Length = length != null ? length.MaximumLength : 255
                    });
                }
            }
            return columns;
        }

        private static void WriteType(XmlWriter writer, Column column)
        {
            var type = column.Type.IsEnum ? typeof(int) : column.Type;
            string dtType, dbType = null;
            var size = 4;
            if (type == typeof(int)) dtType = "int";
            else if (type == typeof(short)) { dtType = "i2"; size = 2; }
            else if (type == typeof(byte)) { dtType = "ui1"; size = 1; }
            else if (type == typeof(long)) { dtType = "i8"; size = 8; }
            else if (type == typeof(bool)) { dtType = "boolean"; size = 2; }
            else if (type == typeof(float)) dtType = "r4";
            else if (type == typeof(double)) { dtType = "float"; size = 8; }
            else if (type == typeof(decimal)) { dtType = "number"; dbType = "numeric"; size = 19; }
            else if (type == typeof(DateTime)) { dtType = "dateTime"; dbType = "timestamp"; size = 16; }
            else if (type == typeof(Guid)) { dtType = "uuid"; size = 16; }
            else { dtType = "string"; size = column.Length; }
            writer.WriteAttributeString("dt", "type", DataTypeNamespace, dtType);
            if (dbType != null)
            {
                writer.WriteAttributeString("rs", "dbtype", RowsetNamespace, dbType);
            }
            writer.WriteAttributeString("dt", "maxLength", DataTypeNamespace, size.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>The value of a column as written in the row; null leaves it out.</summary>
        private static string Format(IDictionary<string, object> row, Column column)
        {
            object value;
            row.TryGetValue(column.Name, out value);
            var text = value as string;
            if (value == null || text == string.Empty)
            {
                if (column.Nullable)
                {
                    return null;
                }
                value = column.Type.IsEnum ? 0 : Activator.CreateInstance(column.Type);
            }
            else if (text != null && column.Type != typeof(string))
            {
                value = Parse(text, column.Type);
            }
            else if (value is int && column.Type == typeof(bool))
            {
                value = (int)value != 0;
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
            }
            if (value is bool)
            {
                return (bool)value ? "True" : "False";
            }
            if (value is Enum)
            {
                return Convert.ToInt32(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>A value as held in the data files: numbers and ISO dates, booleans as 0/1.</summary>
        public static object Parse(string text, Type type)
        {
            if (type.IsEnum || type == typeof(int)) return int.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(bool)) return text != "0" && !string.Equals(text, "false", StringComparison.OrdinalIgnoreCase);
            if (type == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(Guid)) return Guid.Parse(text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
