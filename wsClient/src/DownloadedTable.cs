using System;
using System.Data;

namespace DrabeTia.Client
{
    /// <summary>
    /// A lookup table fetched from the server, with the order in which it is applied to the local
    /// data (group membership before the tables that depend on it); sorting follows that order.
    /// </summary>
    internal class DownloadedTable : IComparable<DownloadedTable>
    {
        public string Name { get; set; }

        public DataTable Table { get; set; }

        public int ProcessingOrder { get; set; }

        public int CompareTo(DownloadedTable other)
        {
            return other == null ? 1 : ProcessingOrder.CompareTo(other.ProcessingOrder);
        }
    }
}
