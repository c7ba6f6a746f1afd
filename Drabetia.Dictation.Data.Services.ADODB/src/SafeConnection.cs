/*
 * Wraps an ADODB connection and forwards every method, property and event of the Connection
 * interface to it, adding IDisposable so a using block can close and release it. The wrapped
 * connection is either supplied by the caller or created as a new ConnectionClass. Only a
 * constructor sets it. Disposal closes the connection if it is still open, then releases the COM
 * wrapper until its reference count reaches zero.
 */
using System;
using System.Runtime.InteropServices;
using ADODB;

namespace Drabetia.Dictation.Data.Services.ADODB
{
    /// <summary>
    /// This class is a wrapper around ADODB.Connection in order to affect
    /// proper resource management with the class.
    /// 
    /// Exposes all the functionality of ADODB.Connection by bouncing the
    /// appropriate method calls to the internal, encapsulated ADODB.Connection.
    /// 
    /// The goal of this class is to simplify resource management on ADODB.Connection
    /// since it's an unmanaged COM component.
    /// </summary>
    public class SafeConnection : Connection, IDisposable
    {
        /// <summary>
        /// Holds the connection that every member forwards to; the private setter means only the
        /// constructors assign it.
        /// </summary>
        public Connection Connection { get; private set; }

        /// <summary>
        /// The wrapper takes ownership: disposing it closes and fully releases the passed
        /// connection, so other code should not keep using that object afterwards.
        /// </summary>
        public SafeConnection(Connection connection)
        {
            this.Connection = connection;
        }

        /// <summary>
        /// A new ConnectionClass starts closed and still needs a connection string and Open before
        /// use.
        /// </summary>
        public SafeConnection()
            : this(new ConnectionClass())
        {

        }

        public void Close()
        {
            Connection.Close();
        }

        public Recordset Execute(string CommandText, out object RecordsAffected, int Options = -1)
        {
            // The records-affected count comes back from the wrapped call unchanged.
            return Connection.Execute(CommandText, out  RecordsAffected, Options);
        }

        public int BeginTrans()
        {
            // ADO returns the nesting level of the new transaction, which is passed straight back.
            return Connection.BeginTrans();
        }

        public void CommitTrans()
        {
            Connection.CommitTrans();
        }

        public void RollbackTrans()
        {
            Connection.RollbackTrans();
        }

        public void Open(string ConnectionString = "", string UserID = "", string Password = "", int Options = -1)
        {
            Connection.Open(ConnectionString, UserID, Password, Options);
        }

        public Recordset OpenSchema(SchemaEnum Schema, object Restrictions, object SchemaID)
        {
            return Connection.OpenSchema(Schema, Restrictions, SchemaID);
        }

        public void Cancel()
        {
            Connection.Cancel();
        }

        /// <summary>
        /// Each read goes to the wrapped connection, so values reflect its live state.
        /// </summary>
        public Properties Properties { get { return Connection.Properties; } }

        public string ConnectionString
        {
            get { return Connection.ConnectionString; }
            set { Connection.ConnectionString = value; }
        }

        public int CommandTimeout { get { return Connection.CommandTimeout; } set { Connection.CommandTimeout = value; } }
        public int ConnectionTimeout {
            get { return Connection.ConnectionTimeout; }
            set { Connection.ConnectionTimeout = value; }
        }

        public string Version { get { return Connection.Version; } }
        public Errors Errors { get { return Connection.Errors; } }

        public string DefaultDatabase
        {
            get { return Connection.DefaultDatabase; }
            set { Connection.DefaultDatabase = value; }
        }

        public IsolationLevelEnum IsolationLevel
        {
            get { return Connection.IsolationLevel; }
            set { Connection.IsolationLevel = value; }
        }

        public int Attributes
        {
            get { return Connection.Attributes; }
            set { Connection.Attributes = value; }
        }

        public CursorLocationEnum CursorLocation
        {
            get { return Connection.CursorLocation; }
            set { Connection.CursorLocation = value; }
        }

        public ConnectModeEnum Mode
        {
            get { return Connection.Mode; }
            set { Connection.Mode = value; }
        }

        public string Provider
        {
            get { return Connection.Provider; }
            set { Connection.Provider = value; }
        }

        public int State { get { return Connection.State; } }

        public event ConnectionEvents_InfoMessageEventHandler InfoMessage
        {
            // Handlers are attached to the wrapped connection itself, so events it raises reach
            // them, and removal must pass the same delegate.
            add { Connection.InfoMessage += value; }
            remove { Connection.InfoMessage -= value; }
        }

        public event ConnectionEvents_BeginTransCompleteEventHandler BeginTransComplete
        {
            add { Connection.BeginTransComplete += value; }
            remove { Connection.BeginTransComplete -= value; }
        }

        public event ConnectionEvents_CommitTransCompleteEventHandler CommitTransComplete
        {
            add { Connection.CommitTransComplete += value; }
            remove { Connection.CommitTransComplete -= value; }
        }

        public event ConnectionEvents_RollbackTransCompleteEventHandler RollbackTransComplete
        {
            add { Connection.RollbackTransComplete += value; }
            remove { Connection.RollbackTransComplete -= value; }
        }

        public event ConnectionEvents_WillExecuteEventHandler WillExecute
        {
            add { Connection.WillExecute += value; }
            remove { Connection.WillExecute -= value; }
        }

        public event ConnectionEvents_ExecuteCompleteEventHandler ExecuteComplete
        {
            add { Connection.ExecuteComplete += value; }
            remove { Connection.ExecuteComplete -= value; }
        }

        public event ConnectionEvents_WillConnectEventHandler WillConnect
        {
            add { Connection.WillConnect += value; }
            remove { Connection.WillConnect -= value; }
        }

        public event ConnectionEvents_ConnectCompleteEventHandler ConnectComplete
        {
            add { Connection.ConnectComplete += value; }
            remove { Connection.ConnectComplete -= value; }
        }

        public event ConnectionEvents_DisconnectEventHandler Disconnect
        {
            add { Connection.Disconnect += value; }
            remove { Connection.Disconnect -= value; }
        }

        public void Dispose()
        {
            // Dispose(true) does the cleanup, and SuppressFinalize tells the garbage collector
            // this instance needs no finalization.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // With false, or when no connection was supplied, there is nothing to release.
            if (!disposing || Connection == null)
            {
                return;
            }
            // State is an int in the interop API, hence the cast. Closing first ends the session
            // before the COM object is released.
            if (Connection.State != (int)ObjectStateEnum.adStateClosed)
            {
                Connection.Close();
            }
            // ReleaseComObject returns the remaining count, so looping until it reaches zero drops
            // every reference the runtime wrapper holds, not just one.
            while (Marshal.ReleaseComObject(Connection) > 0) { }
        }
    }
}
