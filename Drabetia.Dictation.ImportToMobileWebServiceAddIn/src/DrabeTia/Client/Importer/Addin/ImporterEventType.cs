namespace DrabeTia.Client.Importer.Addin
{
    /// <summary>
    /// The type of importer event.
    /// </summary>
    public enum ImporterEventType
    {
        /// <summary>
        /// The event type is invalid or unknown.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The importer is opening.
        /// </summary>
        Opening = 1,
        /// <summary>
        /// A device or media has been detected.
        /// </summary>
        DeviceDetected = 2,
        /// <summary>
        /// The importer is closing.
        /// </summary>
        Closing = 3,
        /// <summary>
        /// A device or media has been removed.
        /// </summary>
        DeviceRemoved = 4,
        /// <summary>
        /// The importer has started listening.
        /// </summary>
        ImporterStartListening = 5,
        /// <summary>
        /// The importer has stopped listening.
        /// </summary>
        ImporterStopListening = 6
    }
}
