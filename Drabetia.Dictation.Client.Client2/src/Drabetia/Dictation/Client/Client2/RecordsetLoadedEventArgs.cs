/*
 * Event data that hands handlers one SafeRecordset, set by the constructor and replaceable through
 * its public setter.
 */
using System;
using Drabetia.Dictation.Data.Services.ADODB;

namespace Drabetia.Dictation.Client.Client2
{
	public class RecordsetLoadedEventArgs : EventArgs
	{
		public SafeRecordset Recordset
		{
			get;
			set;
		}

		public RecordsetLoadedEventArgs(SafeRecordset recordset)
		{
			this.Recordset = recordset;
		}
	}
}
