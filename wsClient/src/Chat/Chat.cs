/*
 * Runs a two-way chat over WCF net.tcp, where one Chat instance both hosts the IChatContract
 * endpoint that receives messages and acts as the client that sends them to other machines.
 * Initialize has to run first: it creates the chat form, passes this instance to it, and assigns
 * Status, which opens or closes the ServiceHost. When a remote peer calls Message, the
 * MessageReceived event fires with a MessageReceivedEventArgs holding the text, the user name and
 * the sender's machine name. SendMessage builds a short-lived channel for every message. Once
 * Dispose has run, most members do nothing.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using DrabeTia.Libraries.Diagnostics;

// Chat functionality for DrabeTia Client.

namespace DrabeTia.Client.Chat
{
    // Provide a class to be used for passing a MessageReceived event, along with the message details.
    public class MessageReceivedEventArgs : EventArgs
    {
        #region Private fields
        /// <summary>
        /// These are assigned only in the constructor and exposed read-only, so the event data
        /// cannot change after it is raised.
        /// </summary>
        private readonly string message;
        private readonly string sendingHost;
        private readonly string userName;
        #endregion

        #region Constructor
        // Constructor
        public MessageReceivedEventArgs(string Message, string UserName, string SendingHost)
        {
            // The values are stored as given, with no checks, so a null argument comes back out of
            // the matching property.
            message = Message;
            userName = UserName;
            sendingHost = SendingHost;
        }
        #endregion

        #region Properties
        public string Message
        {
            get
            {
                return message;
            }
        }

        public string UserName
        {
            get
            {
                return userName;
            }
        }

        public string SendingHost
        {
            get
            {
                return sendingHost;
            }
        }
        #endregion
    }

    // Implment our service contracts; since there are no separate Service and Callback contracts defined, our class will
    // implement both.
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class Chat : IChatContract
    {
        // This enum describes the state of the Service Host.
        public enum ServerStatus
        {
            /// <summary>
            /// Although Available is the zero value, the status field starts as Unavailable, so no
            /// host exists until Available is assigned.
            /// </summary>
            Available = 0,  // Server is accepting connections.
            Unavailable = 1 // Server is refusing connections.
        }

        #region Constants
        /// <summary>
        /// This is used as the ChatHost fallback when the registry holds no value, both here and at
        /// the receiving end.
        /// </summary>
        private const string DefaultHost = "localhost";
        /// <summary>
        /// The {0} slot takes a host, optionally with ":port". Listening and sending use this same
        /// format, so every peer must expose the same path.
        /// </summary>
        private const string ServiceEndPointFormat = "net.tcp://{0}/DrabeTiaChat";
        #endregion

        #region Private Fields

        // Chat form.
        private FormChat formChat;

        // Service host.
        private ServiceHost host;

        // Status of service host.
        private ServerStatus status = ServerStatus.Unavailable;

        // Object flags
        private bool isDisposed;
        #endregion

        #region Properties

        // Gets or sets status of service host.
        public ServerStatus Status
        {
            // This is the cached field. It changes only when SetServerStatus finishes a
            // transition, so a failed Open leaves the earlier value in place.
            get
            {
                return status;
            }
            set
            {
                // Assigning Available here opens a network listener as a side effect, and
                // assigning Unavailable closes it.
                SetServerStatus(value);
            }
        }

        // Gets or sets Logical name of skin to be used for the chat form
        public string SkinName
        {
            get
            {
                // formChat is assigned only in Initialize and set to null in Dispose. This check
                // covers disposal, but reads and writes made before Initialize go straight to the
                // form.
                if(isDisposed)
                {
                    return string.Empty;
                }

                return formChat.SkinName;
            }
            set
            {
                if(isDisposed)
                {
                    return;
                }
                formChat.SkinName = value;
            }
        }

        // User-name/computer-name pairs for use in chat form's user list. 
        public SortedList<string, string> Users
        {
            get
            {
                if(isDisposed)
                {
                    // After disposal, callers receive null rather than an empty list and have to
                    // handle that.
                    return null;
                }

                return formChat.Users;
            }
            set
            {
                if(isDisposed)
                {
                    return;
                }
                formChat.Users = value;
            }
        }

        #endregion

        #region Events

        public event MessageReceivedEventHandler MessageReceived;

        // Triggers the MessageReceived event
        protected virtual void OnMessageReceived(MessageReceivedEventArgs e)
        {
            // If nothing is subscribed, the incoming message is dropped without any notice.
            if (MessageReceived != null)
            {
                MessageReceived(this, e);
            }
        }
        #endregion

        #region Public Methods

        // Initialize the chat service and chat form.
        public void Initialize(ServerStatus serverStatus, SortedList<string, string> usersList, string userName, string skinName)
        {
            try
            {
                if (isDisposed)
                {
                    return;
                }
                // A new form is built on every call to Initialize.
                formChat = new FormChat();
                formChat.Initialize(usersList, skinName, userName, this);
                // This goes through the property rather than the field, so SetServerStatus runs
                // and actually opens the host when Available is requested.
                Status = serverStatus;
            }
            catch(Exception ex)
            {
                // Failures are logged and swallowed, so the caller cannot tell that initialization
                // was incomplete.
                Logger.Error("Exception in DrabeTia.Client.Chat.Initialize", ex);
            }
        }

        // Handles boolean property of whether or not to accept connections
        private void SetServerStatus(ServerStatus value)
        {
            // Because the status field is written only after each branch succeeds, an exception
            // from creating or opening the host leaves Status unchanged.
            try
            {
                if(isDisposed)
                {
                    return;
                }
                // WCF allows a host built around an existing instance, as ServiceHost(this) does,
                // only with InstanceContextMode.Single, which the class attribute supplies.
                if(value == ServerStatus.Available)
                {
                    // If no Chat form host has been created do so and add the endpoint
                    if(host == null)
                    {
                        // Create the service host.
                        host = new ServiceHost(this);
                        // Create a NetTcpBinding
                        NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
                        // Create a ServiceEndpoint and add it to the ServiceHost.
                        // The interface type is the ServiceContract (IChatContract), not the Service (Chat), hence we use
                        // typeof(IChatContract) because the service is listening for calls to its contract, not the implementation.
                        // It listens on the host (and port) of the General value ChatHost, else on localhost (port 808).
                        host.AddServiceEndpoint(typeof(IChatContract), binding, string.Format(ServiceEndPointFormat, Drabetia.Dictation.Client.Client2.modGeneralFunctions.GetRegistryValue("ChatHost", @"SOFTWARE\DrabeTia\General", DefaultHost)));
                    }
                    // Open the host if it is not already up
                    if(host.State != CommunicationState.Opened && host.State != CommunicationState.Opening)
                    {
                        // Open the host.
                        host.Open();
                    }
                    // This is reached only after Open returned, or after the host was already
                    // opened or opening.
                    status = ServerStatus.Available;
                }
                else
                {
                    // Close the service host
                    if(host != null)
                    {
                        // A host that is in any other state, such as Created or Faulted, keeps its
                        // reference and is reused the next time Available is assigned.
                        if(host.State == CommunicationState.Opened || host.State == CommunicationState.Opening)
                        {
                            host.Close();
                            // WCF communication objects cannot be reopened after Close, so
                            // clearing the reference makes the next Available build a new
                            // ServiceHost.
                            host = null;
                        }
                    }
                    status = ServerStatus.Unavailable;
                }
            }
            catch(Exception ex)
            {
                Logger.Error("Exception in DrabeTia.Client.Chat.SetServerStatus", ex);
            }
        }

        // Show the chat form.
        public void Show()
        {
            try
            {
                if(isDisposed)
                {
                    return;
                }

                // Before Initialize the form is null, so Show does nothing.
                if(formChat != null)
                {
                    formChat.Show();
                }
            }
            catch(Exception ex)
            {
                Logger.Error("Exception in DrabeTia.Client.Chat.Show", ex);
            }
        }


        // Send a chat message to a specific user
        public bool SendMessage(string Message, string UserName, string sendToHost)
        {
            // It returns true only when the call and both closes have completed; any exception is
            // logged and yields false.
            try
            {
                // Create the NetTcp binding.
                NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);

                // Create a ChannelFactory with the binding we just created and the endpoint
                // of the service on the server (which is receiving the messages).
                var factory = new ChannelFactory<IChatContract>(binding, string.Format(ServiceEndPointFormat, sendToHost));
                try
                {
                    // The proxy is not cached, so each message pays the full connection setup to
                    // sendToHost.
                    var proxy = factory.CreateChannel();

                    // Send the message to the server.
                    proxy.Message(Message, UserName, Environment.MachineName);
                    ((IClientChannel)proxy).Close();
                    // The graceful close happens on the success path before true is returned.
                    factory.Close();
                    return true;
                }
                finally
                {
                    // This runs on both paths; when the send or Close throws, it tears the factory
                    // down without waiting for a graceful shutdown.
                    factory.Abort();
                }
            }
            catch(Exception ex)
            {
                Logger.Error("Exception in DrabeTia.Client.Chat.SendMessage", ex);
                return false;
            }
        }

        // Implement a central Dispose method.
        protected void Dispose(bool disposing)
        {
            try
            {
                // Only the public Dispose is shown and it passes true, so this branch always runs.
                // The false path would only set the flag.
                if(disposing)
                {
                    // Shut down the chat server
                    Status = ServerStatus.Unavailable;

                    // Dispose of the chat form
                    formChat.Shutdown = true;
                    // Shutdown is set before Close so that the form sees the flag while it handles
                    // closing.
                    formChat.Close();
                    formChat = null;
                    // This also drops a host that was created but never opened, which the
                    // Unavailable branch leaves referenced.
                    host = null;
                }
                // This is reached only if the steps above did not throw. If one did, the object is
                // not marked disposed and its members keep working.
                isDisposed = true;
            }
            catch(Exception ex)
            {
                Logger.Error("Exception in DrabeTia.Client.Chat.Dispose", ex);
            }
        }

        // Release the chat server and chat form.
        public void Dispose()
        {
            // This method calls the Dispose(Boolean) method, passing in true.
            Dispose(true);

            // Prevent the Garbage collector from calling Destructor.
            GC.SuppressFinalize(this);
        }

        // Message is called by remote hosts sending messages to us, passing information about the remote sent message and name
        public void Message(string message, string username, string sendingHost)
        {
            try
            {
                // Calls that arrive after disposal are ignored rather than raising the event for
                // subscribers that may already be gone.
                if(isDisposed)
                {
                    return;
                }
                // When we receive a message, trigger the MessageReceived event so subscribers can handle it.
                OnMessageReceived(new MessageReceivedEventArgs(message, username, sendingHost));
            }
            catch(Exception ex)
            {
                // Exceptions, including those thrown by event handlers, are logged here and never
                // reach the remote caller.
                Logger.Error("Exception in DrabeTia.Client.Chat.Message", ex);
            }
        }
        #endregion

    }
}
