using System;
using System.Data;

namespace DrabeTia.Client
{
    /// <summary>
    /// Fills a DataTable from a server recordset (ADODB.Recordset), in place of
    /// OleDbDataAdapter.Fill(DataTable, recordset), which needs OLE DB: columns the table lacks
    /// are added with the fields' types, then the rows from the cursor to the end are added,
    /// unchanged as that Fill leaves them (so an edit later has its original version).
    /// </summary>
    internal sealed class RecordsetDataAdapter : IDisposable
    {
        public int Fill(DataTable dataTable, ADODB.Recordset recordset)
        {
            var fields = recordset.Fields;
            var columns = new DataColumn[fields.Count];
            for (int i = 0; i < fields.Count; i++)
            {
                var field = fields[i];
                columns[i] = dataTable.Columns[field.Name] ?? dataTable.Columns.Add(field.Name, TypeOf(field.Type));
            }

            int added = 0;
            dataTable.BeginLoadData();
            for (; !recordset.EOF; recordset.MoveNext())
            {
                var row = dataTable.NewRow();
                for (int i = 0; i < columns.Length; i++)
                {
                    row[columns[i]] = fields[i].Value ?? DBNull.Value;
                }
                dataTable.Rows.Add(row);
                row.AcceptChanges();
                added++;
            }
            dataTable.EndLoadData();
            return added;
        }

        private static Type TypeOf(ADODB.DataTypeEnum type)
        {
            switch (type)
            {
                case ADODB.DataTypeEnum.adSmallInt: return typeof(short);
                case ADODB.DataTypeEnum.adInteger: return typeof(int);
                case ADODB.DataTypeEnum.adBigInt: return typeof(long);
                case ADODB.DataTypeEnum.adUnsignedTinyInt: return typeof(byte);
                case ADODB.DataTypeEnum.adSingle: return typeof(float);
                case ADODB.DataTypeEnum.adDouble: return typeof(double);
                case ADODB.DataTypeEnum.adCurrency:
                case ADODB.DataTypeEnum.adNumeric: return typeof(decimal);
                case ADODB.DataTypeEnum.adBoolean: return typeof(bool);
                case ADODB.DataTypeEnum.adDate:
                case ADODB.DataTypeEnum.adDBTimeStamp: return typeof(DateTime);
                case ADODB.DataTypeEnum.adGUID: return typeof(Guid);
                case ADODB.DataTypeEnum.adVarBinary: return typeof(byte[]);
                default: return typeof(string);
            }
        }

        public void Dispose()
        {
        }
    }
}
