/*
 * Times nested actions in one process-wide tree and logs a summary when each top-level workflow
 * finishes. Begin creates a ProgressManager rooted at "Root" if none exists, attaches every
 * registered monitor to it, and then nests a new action under the current one. End completes the
 * innermost action and logs failures with the time they took. Once only the root is left, End
 * writes the whole tree to the summary logger and drops the manager, so the next Begin starts a
 * fresh tree. Calls must be paired in last-in, first-out order, and End needs an earlier Begin
 * because it uses the manager directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using Drabetia.Dictation.Core.Services.Logging;
using Drabetia.Dictation.Core.Statistics;

namespace Drabetia.Logging
{
    using Drabetia.Dictation.Core.Services.Logging;

    [DebuggerStepThrough]
    public static class MonitorProgress
    {
        /// <summary>
        /// Failed actions are logged as errors here, while the tree dump goes to the "Workflow"
        /// logger at Debug level.
        /// </summary>
        private static readonly ILogger ApplicationWorkflowLogger = LogManager.GetLogger("Application Workflow");
        private static readonly ILogger ApplicationWorkflowSummaryLogger = LogManager.GetLogger("Workflow");
        /// <summary>
        /// Holds the tree in progress; it is null between top-level workflows and is recreated by
        /// the next Begin.
        /// </summary>
        private static ProgressManager _threadManager;

        /// <summary>
        /// Monitors are kept here as well as on the manager so they outlive each manager reset and
        /// get attached to every new tree.
        /// </summary>
        private static readonly List<IProgressMonitor> _monitors = new List<IProgressMonitor>();

        /// <summary>
        /// Register targeting monitor  
        /// </summary>
        /// <param name="monitor"></param>
        public static void RegisterMonitor(IProgressMonitor monitor)
        {
            _monitors.Add(monitor);
            // With a tree already running, the monitor is attached at once; otherwise it is
            // attached when the next Begin creates the manager.
            if (_threadManager != null)
            {
                _threadManager.RegisterMonitor(monitor);
            }
        }

        /// <summary>
        /// Begin a new progress with out completing the current running one
        /// </summary>
        /// <param name="actionName"></param>
        public static void Begin(string actionName)
        {
            if (_threadManager == null)
            {
                _threadManager = new ProgressManager("Root");
                foreach (var registered in _monitors)
                {
                    _threadManager.RegisterMonitor(registered);
                }
            }

            _threadManager.Begin(actionName);
        }

        /// <summary>
        /// Helper to handle a block of code 
        /// </summary>
        /// <param name="actionName"></param>
        /// <param name="action"></param>
        public static void Begin(string actionName, System.Action action)
        {
            try
            {
                MonitorProgress.Begin(actionName);
                // The action is timed as a child of whatever action is currently open, so nested
                // helper calls build a nested tree.
                action();
                MonitorProgress.End(actionName);
            }
            catch (Exception ex)
            {
                MonitorProgress.End(actionName, ex);
                // Rethrowing with a bare throw keeps the original stack trace after the failed
                // action has been closed and logged.
                throw;
            }
        }
        public static async Task BeginAsync(string actionName, Func<Task> action)
        {
            try
            {
                MonitorProgress.Begin(actionName);

                // End runs only after the awaited task finishes, so the recorded time covers the
                // asynchronous work and not just the synchronous start.
                await action();

                MonitorProgress.End(actionName);
            }
            catch (Exception ex)
            {
                MonitorProgress.End(actionName, ex);
                throw;
            }
        }

        /// <summary>
        /// Complete the current progress and dump log 
        /// if there is no more progress is running
        /// </summary>
        /// <param name="actionName"></param>
        /// <param name="ex">Exception</param>
        [DebuggerStepThrough]
        public static void End(string actionName, Exception ex = null)
        {
            if (ex != null)
            {
                // The error is stored on the item still at the top of the stack, which is the
                // action being ended, before End pops it.
                _threadManager.SetItemError(ex);
                var timeTaken = _threadManager.End();
                ApplicationWorkflowLogger.Error(ex, "Failed to complete {0}  due to an error, time taken {1}.", actionName, timeTaken);
            }
            else
            {
                _threadManager.End();
            }

            // For example, Begin("A"), Begin("B"), End("B") leaves A pending, so nothing is
            // written yet; End("A") then triggers the summary.
            if (_threadManager.Pending == false)
            {
                LogSummary();
            }
        }

        private static void LogSummary()
        {
            ApplicationWorkflowSummaryLogger.Debug("--== Summary Start ==--");

            // ToStringList is a lazy iterator, so the tree is walked during the foreach below,
            // while the manager is still set.
            var report = _threadManager.ToStringList();
            foreach (var line in report)
            {
                ApplicationWorkflowSummaryLogger.Debug(line);
            }
            // The manager is cleared only after the report has been enumerated, so the next Begin
            // builds a new root.
            _threadManager = null;

            ApplicationWorkflowSummaryLogger.Debug("--== Summary End ==--");
        }
    }
}
