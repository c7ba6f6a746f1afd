namespace DrabeTia.Client.Importer.Addin
{
    using Drabetia.Client.Services.JobImport;

    /// <summary>
    /// Import EventArgs class
    /// </summary>
    public sealed class importerEventArgs : ImporterEventArgs
    {
        /// <summary>
        /// Internal EventType variable
        /// </summary>
        private int _eventType;

        /// <summary>
        /// Internal Payload variable
        /// </summary>
        private object _Payload;

        /// <summary>
        /// Exposed EventType variable
        /// </summary>
        public override int EventType
        {
            get
            {
                // There is no setter, so the event type fixed by the constructor is the one every
                // handler sees.
                return this._eventType;
            }
        }

        /// <summary>
        /// Exposed Payload variable
        /// </summary>
        public override object Payload
        {
            get
            {
                return this._Payload;
            }
        }

        /// <summary>
        /// Create EventArgs from EventType variable
        /// </summary>
        /// <param name="eventType"></param>
        public importerEventArgs(int eventType)
        {
            // Payload stays null for events built this way, so handlers must check it before use.
            this._eventType = eventType;
        }

        /// <summary>
        /// Create EventArgs from EventType and Payload variables
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="payload"></param>
        public importerEventArgs(int eventType, object payload)
        {
            this._eventType = eventType;
            // The payload reference is kept as passed, null included, and can only be read back
            // through Payload.
            this._Payload = payload;
        }
    }
}
