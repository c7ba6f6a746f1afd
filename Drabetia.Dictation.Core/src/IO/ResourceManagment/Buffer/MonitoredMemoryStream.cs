/*
 * A MemoryStream that records whether any byte was written and raises StreamClosing just before it
 * closes, so an owner can save the contents only when they changed.
 */
using System;
using System.IO;

namespace Drabetia.Dictation.Core.IO.ResourceManagment.Buffer
{
    public class MonitoredMemoryStream : MemoryStream
    {
        public event EventHandler StreamClosing;

        public override void Close() {
            if (StreamClosing != null)
                StreamClosing(this, EventArgs.Empty);
            base.Close();
        }

        public bool HasChanges { get; set; }

        public override void Write(byte[] buffer, int offset, int count) {
            // Zero-length writes leave the flag unchanged.
            if (count != 0)
                HasChanges = true;

            base.Write(buffer, offset, count);
        }

        public override void WriteByte(byte value) {
            HasChanges = true;
            base.WriteByte(value);
        }
    }
}
