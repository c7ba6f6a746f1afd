// Stand-in for the ADO (ActiveX Data Objects) COM library: Recordset and RecordsetClass, an
// in-memory recordset with a client cursor, Find and Filter, loaded from and saved to ADO's XML
// persistence format. Commands against a database need an OLE DB provider and are not available.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ADODB
{
    public interface Recordset
    {
        Fields Fields { get; }
        bool EOF { get; }
        int RecordCount { get; }
        object Filter { get; set; }
        int State { get; }
        CursorLocationEnum CursorLocation { get; set; }
        void MoveFirst();
        void MoveNext();
        void Find(string Criteria);
        void Open(object Source = null, object ActiveConnection = null,
            CursorTypeEnum CursorType = CursorTypeEnum.adOpenUnspecified,
            LockTypeEnum LockType = LockTypeEnum.adLockUnspecified, int Options = -1);
        void Save(object Destination, PersistFormatEnum PersistFormat = PersistFormatEnum.adPersistXML);
        void Close();
    }

    public class RecordsetClass : Recordset
    {
        private readonly List<object[]> rows = new List<object[]>();
        private List<object[]> view;
        private int position;
        private object filter = FilterGroupEnum.adFilterNone;
        private ObjectStateEnum state = ObjectStateEnum.adStateClosed;

        public RecordsetClass()
        {
            Fields = new Fields();
            view = rows;
        }

        public Fields Fields { get; private set; }

        /// <summary>True when the cursor stands after the last row visible under the filter.</summary>
        public bool EOF
        {
            get { return position >= view.Count; }
        }

        /// <summary>The number of rows visible under the filter.</summary>
        public int RecordCount
        {
            get { return view.Count; }
        }

        /// <summary>
        /// adFilterNone (or an empty string) shows all rows; a criteria string such as
        /// "dt_deptid = 3" or "jt_id = 1 or jt_id = 2" shows the matching rows. The cursor moves to
        /// the first visible row.
        /// </summary>
        public object Filter
        {
            get { return filter; }
            set
            {
                var text = value as string;
                if (!string.IsNullOrEmpty(text))
                {
                    var criteria = RecordsetCriteria.Parse(text, Fields);
                    view = rows.FindAll(criteria.Matches);
                }
                else if (value == null || text != null || value.Equals(FilterGroupEnum.adFilterNone))
                {
                    view = rows;
                }
                else
                {
                    throw new NotSupportedException("Only criteria strings and adFilterNone can filter this recordset.");
                }
                filter = value;
                position = 0;
            }
        }

        public int State
        {
            get { return (int)state; }
        }

        public CursorLocationEnum CursorLocation { get; set; }

        public void MoveFirst()
        {
            position = 0;
        }

        public void MoveNext()
        {
            if (position < view.Count)
            {
                position++;
            }
        }

        /// <summary>
        /// Moves the cursor from the current row forward to the first row that meets the criteria
        /// (e.g. "jt_id = 5" or "ID = 'O''Neil'"); EOF when no row does.
        /// </summary>
        public void Find(string Criteria)
        {
            var criteria = RecordsetCriteria.Parse(Criteria, Fields);
            while (position < view.Count && !criteria.Matches(view[position]))
            {
                position++;
            }
        }

        /// <summary>
        /// Opens a recordset persisted as ADO XML, from an ADODB Stream (read from its position),
        /// a System.IO.Stream or a file path.
        /// </summary>
        public void Open(object Source = null, object ActiveConnection = null,
            CursorTypeEnum CursorType = CursorTypeEnum.adOpenUnspecified,
            LockTypeEnum LockType = LockTypeEnum.adLockUnspecified, int Options = -1)
        {
            if (ActiveConnection != null)
            {
                throw new NotSupportedException(ConnectionClass.NoProvider);
            }
            string xml;
            if (Source is Stream)
            {
                xml = ((Stream)Source).ReadText(-1);
            }
            else if (Source is System.IO.Stream)
            {
                xml = new StreamReader((System.IO.Stream)Source).ReadToEnd();
            }
            else if (Source is string)
            {
                xml = File.ReadAllText((string)Source);
            }
            else
            {
                throw new ArgumentException("The source must be an ADODB Stream, a System.IO.Stream or a file path.", "Source");
            }
            rows.Clear();
            RecordsetXml.Read(xml, this, Fields, rows);
            view = rows;
            filter = FilterGroupEnum.adFilterNone;
            position = 0;
            state = ObjectStateEnum.adStateOpen;
        }

        /// <summary>
        /// Saves the rows visible under the filter as ADO XML to an ADODB Stream (as text), a
        /// System.IO.Stream (UTF-8) or a file path (UTF-8).
        /// </summary>
        public void Save(object Destination, PersistFormatEnum PersistFormat = PersistFormatEnum.adPersistXML)
        {
            if (PersistFormat != PersistFormatEnum.adPersistXML)
            {
                throw new NotSupportedException("This stand-in for ADO saves recordsets only as XML (adPersistXML).");
            }
            var xml = RecordsetXml.Write(Fields, view);
            if (Destination is Stream)
            {
                ((Stream)Destination).WriteText(xml);
            }
            else if (Destination is System.IO.Stream)
            {
                var bytes = new UTF8Encoding(false).GetBytes(xml);
                ((System.IO.Stream)Destination).Write(bytes, 0, bytes.Length);
            }
            else
            {
                File.WriteAllText((string)Destination, xml);
            }
        }

        public void Close()
        {
            rows.Clear();
            view = rows;
            Fields.Clear();
            position = 0;
            state = ObjectStateEnum.adStateClosed;
        }

        internal object GetValue(int index)
        {
            if (EOF)
            {
                throw new InvalidOperationException("Either BOF or EOF is True, or the current record has been deleted.");
            }
            return view[position][index];
        }
    }
}
