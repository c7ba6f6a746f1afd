/*
 * Tracks the current path through a ProgressItem tree as a stack whose bottom is always the root.
 * Begin creates a child under the top item and pushes it, and End pops and completes the top item.
 * Each change notifies every registered monitor with the item now active, or with null once only
 * the root is left. The report text comes from the root item.
 */
namespace Drabetia.Dictation.Core.Statistics
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    [DebuggerStepThrough]
    public class ProgressManager : IProgressManager
    {
        private readonly IProgressItem _root;
        private readonly Stack<IProgressItem> _nestedItemStack = new Stack<IProgressItem>();
        private readonly IList<IProgressMonitor> _monitors = new List<IProgressMonitor>();

        public ProgressManager(string rootName)
        {
            _root = ProgressItem.CreateMonitor(rootName);
            // The root is pushed so that Begin always has a parent to Peek at; Pending counts only
            // items above it.
            _nestedItemStack.Push(_root);
        }

        public bool Pending
        {
            get { return _nestedItemStack.Count > 1; }
        }

        public void Begin(string actionName)
        {
            var nestedItem = _nestedItemStack.Peek().CreateNestedItem(actionName);
            _nestedItemStack.Push(nestedItem);
            foreach (var monitor in _monitors)
            {
                monitor.ProcessingItemChanged(nestedItem);
            }
        }

        public TimeSpan End()
        {
            // The completed item's elapsed time is returned so the caller can log it, for example
            // on failure.
            var completed = _nestedItemStack.Pop().CompleteItem();

            IProgressItem currentItem = null;

            // Pending is checked after the pop, so monitors receive null when control has returned
            // to the root.
            if (this.Pending)
            {
                currentItem = _nestedItemStack.Peek();
            }

            foreach (var monitor in this._monitors)
            {
                monitor.ProcessingItemChanged(currentItem);
            }

            return completed;
        }

        public void RegisterMonitor(IProgressMonitor monitor)
        {
            this._monitors.Add(monitor);
        }

        public void SetItemError(Exception ex)
        {
            // The error goes to the top item, which is the action about to be ended.
            _nestedItemStack.Peek().SetItemError(ex);
        }

        #region Overrides of Object

        public override string ToString()
        {
            return _root.ToString();
        }

        #endregion

        #region Implementation of IProgressManager


        public IEnumerable<string> ToStringList()
        {
            return _root.ToStringList();
        }

        #endregion
    }
}
