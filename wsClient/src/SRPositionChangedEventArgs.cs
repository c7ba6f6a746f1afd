/*
 * Event data holding an integer Id and a string Prefix, both set once by the constructor and then
 * only readable through the properties.
 */
using System;

namespace DrabeTia.Client
{
    public class SRPositionChangedEventArgs : EventArgs
    {
        private readonly int id;
        private readonly string prefix;

        /// <summary>
        /// The Prefix is stored as given, with no check for null or empty.
        /// </summary>
        public SRPositionChangedEventArgs(int Id, string Prefix)
        {
            this.id = Id;
            this.prefix = Prefix;
        }

        public int Id
        {
            get { return this.id; }
        }

        public string Prefix
        {
            get { return this.prefix; }
        }
    }
}
