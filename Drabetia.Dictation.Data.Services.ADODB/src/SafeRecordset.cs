using System;
using System.Runtime.InteropServices;
using ADODB;

namespace Drabetia.Dictation.Data.Services.ADODB
{
    /// <summary>
    /// This class is a wrapper around ADODB.Recordset in order to affect
    /// proper resource management with the class.
    /// 
    /// Exposes the functionality of ADODB.Recordset by bouncing the
    /// appropriate method calls to the internal, encapsulated ADODB.Recordset.
    /// </summary>
    public class SafeRecordset : Recordset, IDisposable
    {
        public Recordset InnerRecordset { get; private set; }

        public SafeRecordset(Recordset recordset)
        {
            this.InnerRecordset = recordset;
        }

        public Fields Fields { get { return InnerRecordset.Fields; } }

        public bool EOF { get { return InnerRecordset.EOF; } }

        public int RecordCount { get { return InnerRecordset.RecordCount; } }

        public object Filter
        {
            get { return InnerRecordset.Filter; }
            set { InnerRecordset.Filter = value; }
        }

        public int State { get { return InnerRecordset.State; } }

        public CursorLocationEnum CursorLocation
        {
            get { return InnerRecordset.CursorLocation; }
            set { InnerRecordset.CursorLocation = value; }
        }

        public void MoveFirst()
        {
            InnerRecordset.MoveFirst();
        }

        public void MoveNext()
        {
            InnerRecordset.MoveNext();
        }

        public void Find(string Criteria)
        {
            InnerRecordset.Find(Criteria);
        }

        public void Open(object Source = null, object ActiveConnection = null,
            CursorTypeEnum CursorType = CursorTypeEnum.adOpenUnspecified,
            LockTypeEnum LockType = LockTypeEnum.adLockUnspecified, int Options = -1)
        {
            InnerRecordset.Open(Source, ActiveConnection, CursorType, LockType, Options);
        }

        public void Save(object Destination, PersistFormatEnum PersistFormat = PersistFormatEnum.adPersistXML)
        {
            InnerRecordset.Save(Destination, PersistFormat);
        }

        public void Close()
        {
            InnerRecordset.Close();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposing || InnerRecordset == null)
            {
                return;
            }
            if (InnerRecordset.State != (int)ObjectStateEnum.adStateClosed)
            {
                InnerRecordset.Close();
            }
            while (Marshal.IsComObject(InnerRecordset) && Marshal.ReleaseComObject(InnerRecordset) > 0) { }
        }
    }
}
