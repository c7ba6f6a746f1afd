/*
 * Cancellable event-argument base pairing an integer event type with an untyped payload object.
 */
using System.ComponentModel;

namespace Drabetia.Client.Services.JobImport
{
    public abstract class ImporterEventArgs : CancelEventArgs
    {
        public abstract int EventType { get; }
        public abstract object Payload { get; }
    }
}
