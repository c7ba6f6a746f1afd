// Stand-in for the ADO (ActiveX Data Objects) COM library: the Fields collection of a recordset
// and its Field objects, which read the value of the current row.
using System;
using System.Collections.Generic;

namespace ADODB
{
    public class Fields
    {
        private readonly List<Field> items = new List<Field>();

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// A field by position, or by name regardless of case; null when no field has the name.
        /// </summary>
        public Field this[object Index]
        {
            get
            {
                var name = Index as string;
                if (name != null)
                {
                    return items.Find(field => string.Equals(field.Name, name, StringComparison.OrdinalIgnoreCase));
                }
                return items[Convert.ToInt32(Index)];
            }
        }

        internal void Add(Field field)
        {
            items.Add(field);
        }

        internal void Clear()
        {
            items.Clear();
        }
    }

    public class Field
    {
        private readonly RecordsetClass owner;

        internal Field(RecordsetClass owner, int index, string name, DataTypeEnum type, int definedSize)
        {
            this.owner = owner;
            Index = index;
            Name = name;
            Type = type;
            DefinedSize = definedSize;
        }

        internal int Index { get; private set; }

        public string Name { get; private set; }

        public DataTypeEnum Type { get; private set; }

        public int DefinedSize { get; private set; }

        /// <summary>The value in the current row; DBNull.Value for a null.</summary>
        public object Value
        {
            get { return owner.GetValue(Index); }
        }
    }
}
