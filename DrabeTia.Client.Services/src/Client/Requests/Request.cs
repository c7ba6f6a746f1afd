using System;
using Drabetia.Client.Requests.Enums;

namespace Drabetia.Client.Requests
{
    /// <summary>
    /// Tracks the state of one queued server request between attempts: its type, retries, last
    /// error and timing.
    /// </summary>
    internal class Request
    {
        #region Private Variables

        private RequestType _Type;

        /// <summary>
        /// Not changed by this class; whoever retries the request must increment it.
        /// </summary>
        private int _RetryCount;

        /// <summary>
        /// Stays zero until an error is recorded; nothing here clears it after a later success.
        /// </summary>
        private int _LastError;

        private string _ErrorDiscription;

        /// <summary>
        /// Lets the queue skip requests already being sent so they are not run twice at once.
        /// </summary>
        private bool _RequestInProgress;

        /// <summary>
        /// Defaults to DateTime.MinValue until first processed, so elapsed time since then looks
        /// very large before any attempt.
        /// </summary>
        private DateTime _LastAttempt;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a Request instance.
        /// </summary>
        /// <param name="type">The RequestType to initialize with.</param>
        public Request(RequestType type)
        {
            _Type = type;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the <see cref="RequestType">RequestType</see> associated with this Request.
        /// </summary>
        public RequestType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Gets or sets the last error code associated with this Request.
        /// </summary>
        public int LastError
        {
            get { return _LastError; }
            set { _LastError = value; }
        }

        /// <summary>
        /// Gets or sets the number of times this Request has been attempted.
        /// </summary>
        public int RetryCount
        {
            get { return _RetryCount; }
            set { _RetryCount = value; }
        }

        /// <summary>
        /// Gets or sets the last error description associated with this Request.
        /// </summary>
        public string ErrorDiscription
        {
            get { return _ErrorDiscription; }
            set { _ErrorDiscription = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates if this Request is currently in progress.
        /// </summary>
        public bool RequestInProgress
        {
            get { return _RequestInProgress; }
            set { _RequestInProgress = value; }
        }

        /// <summary>
        /// Gets or sets the last time this Request was processed.
        /// </summary>
        public DateTime LastAttempt
        {
            get { return _LastAttempt; }
            set { _LastAttempt = value; }
        }

        #endregion
    }
}
