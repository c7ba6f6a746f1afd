// Stand-in for the ADO (ActiveX Data Objects) COM library: Connection and ConnectionClass. A
// connection to a database needs an OLE DB provider, which cannot be had here: the stand-in holds
// its settings, stays closed, and says so when asked to connect or to run a command.
using System;

namespace ADODB
{
    public delegate void ConnectionEvents_InfoMessageEventHandler(Connection pConnection);
    public delegate void ConnectionEvents_BeginTransCompleteEventHandler(Connection pConnection);
    public delegate void ConnectionEvents_CommitTransCompleteEventHandler(Connection pConnection);
    public delegate void ConnectionEvents_RollbackTransCompleteEventHandler(Connection pConnection);
    public delegate void ConnectionEvents_WillExecuteEventHandler(Connection pConnection);
    public delegate void ConnectionEvents_ExecuteCompleteEventHandler(Connection pConnection);
    public delegate void ConnectionEvents_WillConnectEventHandler(Connection pConnection);
    public delegate void ConnectionEvents_ConnectCompleteEventHandler(Connection pConnection);
    public delegate void ConnectionEvents_DisconnectEventHandler(Connection pConnection);

    public interface Connection
    {
        void Close();
        Recordset Execute(string CommandText, out object RecordsAffected, int Options = -1);
        int BeginTrans();
        void CommitTrans();
        void RollbackTrans();
        void Open(string ConnectionString = "", string UserID = "", string Password = "", int Options = -1);
        Recordset OpenSchema(SchemaEnum Schema, object Restrictions, object SchemaID);
        void Cancel();
        Properties Properties { get; }
        string ConnectionString { get; set; }
        int CommandTimeout { get; set; }
        int ConnectionTimeout { get; set; }
        string Version { get; }
        Errors Errors { get; }
        string DefaultDatabase { get; set; }
        IsolationLevelEnum IsolationLevel { get; set; }
        int Attributes { get; set; }
        CursorLocationEnum CursorLocation { get; set; }
        ConnectModeEnum Mode { get; set; }
        string Provider { get; set; }
        int State { get; }
        event ConnectionEvents_InfoMessageEventHandler InfoMessage;
        event ConnectionEvents_BeginTransCompleteEventHandler BeginTransComplete;
        event ConnectionEvents_CommitTransCompleteEventHandler CommitTransComplete;
        event ConnectionEvents_RollbackTransCompleteEventHandler RollbackTransComplete;
        event ConnectionEvents_WillExecuteEventHandler WillExecute;
        event ConnectionEvents_ExecuteCompleteEventHandler ExecuteComplete;
        event ConnectionEvents_WillConnectEventHandler WillConnect;
        event ConnectionEvents_ConnectCompleteEventHandler ConnectComplete;
        event ConnectionEvents_DisconnectEventHandler Disconnect;
    }

    public class ConnectionClass : Connection
    {
        internal const string NoProvider = "This stand-in for ADO has no OLE DB provider: it cannot connect to a database or run a command.";
        private const string Closed = "Operation is not allowed when the object is closed.";

        public ConnectionClass()
        {
            Properties = new Properties();
            Errors = new Errors();
        }

        public void Close()
        {
            throw new InvalidOperationException(Closed);
        }

        public Recordset Execute(string CommandText, out object RecordsAffected, int Options = -1)
        {
            throw new NotSupportedException(NoProvider);
        }

        public int BeginTrans()
        {
            throw new InvalidOperationException(Closed);
        }

        public void CommitTrans()
        {
            throw new InvalidOperationException(Closed);
        }

        public void RollbackTrans()
        {
            throw new InvalidOperationException(Closed);
        }

        /// <summary>
        /// Always throws in this stub, unlike ADO, which opens the connection through the named
        /// provider.
        /// </summary>
        public void Open(string ConnectionString = "", string UserID = "", string Password = "", int Options = -1)
        {
            throw new NotSupportedException(NoProvider);
        }

        public Recordset OpenSchema(SchemaEnum Schema, object Restrictions, object SchemaID)
        {
            throw new NotSupportedException(NoProvider);
        }

        public void Cancel()
        {
            throw new InvalidOperationException(Closed);
        }

        public Properties Properties { get; private set; }
        public string ConnectionString { get; set; }
        public int CommandTimeout { get; set; }
        public int ConnectionTimeout { get; set; }

        /// <summary>The ADO version this stand-in follows.</summary>
        public string Version
        {
            // A fixed value in this stub; ADO reports the version installed.
            get { return "6.1"; }
        }

        public Errors Errors { get; private set; }
        public string DefaultDatabase { get; set; }
        public IsolationLevelEnum IsolationLevel { get; set; }
        public int Attributes { get; set; }
        public CursorLocationEnum CursorLocation { get; set; }
        public ConnectModeEnum Mode { get; set; }
        public string Provider { get; set; }

        /// <summary>
        /// Always closed in this stub; in ADO it becomes adStateOpen after a successful Open.
        /// </summary>
        public int State
        {
            get { return (int)ObjectStateEnum.adStateClosed; }
        }

        /// <summary>
        /// The stub never raises these events; ADO raises them around connecting, executing and
        /// transactions.
        /// </summary>
        public event ConnectionEvents_InfoMessageEventHandler InfoMessage;
        public event ConnectionEvents_BeginTransCompleteEventHandler BeginTransComplete;
        public event ConnectionEvents_CommitTransCompleteEventHandler CommitTransComplete;
        public event ConnectionEvents_RollbackTransCompleteEventHandler RollbackTransComplete;
        public event ConnectionEvents_WillExecuteEventHandler WillExecute;
        public event ConnectionEvents_ExecuteCompleteEventHandler ExecuteComplete;
        public event ConnectionEvents_WillConnectEventHandler WillConnect;
        public event ConnectionEvents_ConnectCompleteEventHandler ConnectComplete;
        public event ConnectionEvents_DisconnectEventHandler Disconnect;
    }

    /// <summary>A connection's provider properties; the stand-in has no provider, so none.</summary>
    public class Properties
    {
    }

    /// <summary>A connection's provider errors; the stand-in has no provider, so none.</summary>
    public class Errors
    {
    }
}
