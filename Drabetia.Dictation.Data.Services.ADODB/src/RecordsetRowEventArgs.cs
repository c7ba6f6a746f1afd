/*
 * Carries one row's values to handlers of a row-read event as an untyped object.
 */
using System;

namespace Drabetia.Dictation.Data.Services.ADODB
{
    /// <summary>
    /// Describes an event after a row is read from a read operation.
    /// </summary>
    public class RecordsetRowEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the values from the current row. This is typically
        /// an IEnumerable instance.
        /// </summary>
        public object Row { get; set; }

        /// <summary>
        /// Constructor. Sets up this instance.
        /// </summary>
        /// <param name="row">Row recently read.</param>
        public RecordsetRowEventArgs(object row)
        {
            // Row has a public setter, so handlers may replace the value after construction.
            Row = row;
        }
    }
}
