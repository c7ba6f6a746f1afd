/*
 * Contract for one tracked unit of work that records an error, completes with its duration,
 * creates nested items and renders itself as text lines.
 */
using System;
using System.Collections.Generic;

namespace Drabetia.Dictation.Core.Statistics
{
	public interface IProgressItem
	{
		string Name { get; }

		void SetItemError(Exception ex);

		TimeSpan CompleteItem();

		ProgressItem CreateNestedItem(string taskName);

		IEnumerable<string> ToStringList();
	}
}
