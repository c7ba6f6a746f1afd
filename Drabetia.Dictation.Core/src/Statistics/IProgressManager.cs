/*
 * Contracts for progress tracking: a manager begins and ends named actions, records errors,
 * reports pending work and accepts monitors whose ProcessingItemChanged receives an IProgressItem.
 */
using System;
using System.Collections.Generic;

namespace Drabetia.Dictation.Core.Statistics
{
	public interface IProgressManager
	{
		void RegisterMonitor(IProgressMonitor monitor);

		void SetItemError(Exception ex);

		bool Pending { get; }

		void Begin(string actionName);

		TimeSpan End();

		IEnumerable<string> ToStringList();
	}

	public interface IProgressMonitor
	{
		void ProcessingItemChanged(IProgressItem item);
	}
}
