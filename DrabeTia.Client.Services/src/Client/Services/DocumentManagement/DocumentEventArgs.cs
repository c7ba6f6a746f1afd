/*
 * Abstract event-argument base whose subclasses supply a job number and document URI, both
 * read-only.
 */
using System;

namespace DrabeTia.Client.Services.DocumentManagement
{
	public abstract class DocumentEventArgs : EventArgs
	{
		public abstract int JobNumber { get; }
		public abstract string DocumentURI { get; }
	}
}
