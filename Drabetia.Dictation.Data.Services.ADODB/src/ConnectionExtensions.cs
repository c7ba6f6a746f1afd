/*
 * Runs SQL text against an ADODB connection and returns a record count, a single value or a
 * SafeRecordset. Execute and the first ExecuteScalar go through Connection.Execute. The overloads
 * that take cursor and lock types instead create an empty recordset and open it against the
 * connection, so those settings take effect. Methods that return a SafeRecordset hand ownership to
 * the caller. The others read what they need and then dispose their recordset.
 */
using System;
using ADODB;

namespace Drabetia.Dictation.Data.Services.ADODB
{
    /// <summary>
    /// Extension methods for ADODB running against Microsoft SQL Server.
    /// </summary>
    public static class ConnectionExtensions
    {
        /// <summary>
        /// Executes a custom procedural query. This method is a wrapper around the parent method.
        /// </summary>
        /// <param name="connection">Current connection to database file.</param>
        /// <param name="sql">Procedural query to be issued.</param>
        /// <param name="parameters">Any and all parameters expected by procedure.</param>
        /// <returns>The number of records affected by the query.</returns>
        public static int Execute(this Connection connection, string sql, params object[] parameters)
        {
            // Formatting runs only when at least one parameter is given, so SQL with literal
            // braces is used unchanged when called without parameters. With parameters, any
            // literal braces must be doubled or string.Format throws a FormatException.
            if (parameters != null && parameters.Length > 0)
            {
                // Parameters are placed into the {0}, {1} placeholders as text, so "DELETE FROM T
                // WHERE Id = {0}" with 7 becomes "DELETE FROM T WHERE Id = 7".
                sql = string.Format(sql, parameters);
            }
            object returned;
            // Option 1 is adCmdText, so the provider treats the string as command text. The
            // returned recordset is wrapped only so that it gets disposed, since the count comes
            // back through the out argument.
            using (var recordset = new SafeRecordset(connection.Execute(sql, out returned, 1)))
            {
                // The count is read before the using block disposes the recordset, and
                // Convert.ToInt32 turns a null count into 0.
                return Convert.ToInt32(returned);
            }
        }

        /// <summary>
        /// Executes a query that provides a resulting recordset.
        /// </summary>
        /// <param name="connection">Connection to the database server.</param>
        /// <param name="sql">SQL for query request.</param>
        /// <returns>Recordset returned from query.</returns>
        public static SafeRecordset ExecuteQuery(this Connection connection, string sql)
        {
            object recordsAffected;
            var recordSet = connection.Execute(sql, out recordsAffected, 1);
            // The caller owns the returned wrapper and must dispose it to release the recordset.
            return new SafeRecordset(recordSet);
        }

        /// <summary>
        /// Executes a query that returns the value expected to be in the first field, first record.
        /// This is useful in scalar applications (when you only need one).
        /// </summary>
        /// <param name="connection">Database connection.</param>
        /// <param name="sql">SQL command text.</param>
        /// <returns>Value of first column of first record in recordset.</returns>
        public static object ExecuteScalar(this Connection connection, string sql)
        {
            using (var recordSet = connection.ExecuteQuery(sql))
            {
                // This reads the current record, which is the first row right after execution. The
                // value is captured before the recordset is disposed, and callers should expect at
                // least one row.
                return recordSet.Fields[0].Value;
            }
        }

        /// <summary>
        /// Executes a query that returns the value expected to be in the first field, first record.
        /// This is useful in scalar applications (when you only need one).
        /// </summary>
        /// <param name="connection">Database connection.</param>
        /// <param name="sql">SQL command text.</param>
        /// <param name="cursorType">Defines the type of cursor used for the query.</param>
        /// <param name="lockType">Defines the type of locking used by the cursor.</param>
        /// <returns>Value of first column of first record in recordset.</returns>
        public static object ExecuteScalar(this Connection connection, string sql, CursorTypeEnum cursorType, LockTypeEnum lockType)
        {
            using (var recordSet = new SafeRecordset(new RecordsetClass()))
            {
                // Opening through the recordset rather than Connection.Execute is what lets the
                // caller's cursor and lock types apply.
                recordSet.Open(sql, connection, cursorType, lockType, -1);
                return recordSet.Fields[0].Value;
            }
        }

        /// <summary>
        /// Executes a query that provides a resulting recordset.
        /// </summary>
        /// <param name="connection">Current ADODB connection.</param>
        /// <param name="sql">SQL query.</param>
        /// <param name="cursorType">Defines the type of cursor used for the query.</param>
        /// <param name="lockType">Defines the type of locking used by the cursor.</param>
        /// <returns>Recordset resulting from query.</returns>
        public static SafeRecordset ExecuteQuery(this Connection connection, string sql,
            CursorTypeEnum cursorType, LockTypeEnum lockType)
        {
            var recordSet = new SafeRecordset(new RecordsetClass());
            // The opened recordset is returned without being disposed, so the caller must dispose
            // it.
            recordSet.Open(sql, connection, cursorType, lockType, -1);
            return recordSet;
        }

        /// <summary>
        /// Executes a query that provides a resulting recordset.
        /// </summary>
        /// <param name="connection">Current ADODB connection.</param>
        /// <param name="sql">SQL query.</param>
        /// <param name="cursorType">Defines the type of cursor used for the query.</param>
        /// <param name="lockType">Defines the type of locking used by the cursor.</param>
        /// <param name="cursorLocation">Defines the location of the cursor service.</param>
        /// <returns>Recordset resulting from query.</returns>
        public static SafeRecordset ExecuteQuery(this Connection connection, string sql,
            CursorTypeEnum cursorType, LockTypeEnum lockType, CursorLocationEnum cursorLocation)
        {
            var recordSet = new SafeRecordset(new RecordsetClass());
            // CursorLocation is set before Open because ADO only lets it change while the
            // recordset is closed.
            recordSet.CursorLocation = cursorLocation;
            recordSet.Open(sql, connection, cursorType, lockType, -1);
            return recordSet;
        }
    }
}
