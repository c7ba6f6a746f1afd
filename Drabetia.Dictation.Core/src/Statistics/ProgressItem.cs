/*
 * A node in a timing tree: each item starts its stopwatch when created, children come from
 * CreateNestedItem, and CompleteItem stops the watch and returns the elapsed time. ToStringList
 * first works out each child's share of its parent's time. It then walks the tree depth-first and
 * yields one line per item, indented as an ASCII tree and showing percentage, milliseconds and any
 * recorded failure.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Diagnostics;
using System.Text;

namespace Drabetia.Dictation.Core.Statistics
{
    [DebuggerStepThrough]
    public class ProgressItem : IProgressItem
    {
        /// <summary>
        /// Defaults to 1.0 so the root, which no parent updates, prints as 100%.
        /// </summary>
        protected double _timePecentage = 1.0;
        private readonly Stopwatch _stopWatch = new Stopwatch();
        private IList<ProgressItem> _nestedProgessItems;
        private readonly string _taskName;
        /// <summary>
        /// Starts at this item's own name length and grows in CaculateRunningTimes to the longest
        /// name in the subtree, which sets the column width.
        /// </summary>
        private int maxNameLenght;
        private Exception error;

        public static ProgressItem CreateMonitor(string taskName)
        {
            var monitor = new ProgressItem(taskName);
            monitor.StartWatch();
            return monitor;
        }

        /// <summary>
        /// Private, so items are made through CreateMonitor and always have a running stopwatch.
        /// </summary>
        private ProgressItem(string taskName)
        {
            _taskName = taskName;
            this.maxNameLenght = this._taskName.Length;
        }

        #region Implementation of IProgressItem

        public string Name
        {
            get { return _taskName; }
        }

        private void StartWatch()
        {
            _stopWatch.Start();
        }

        public TimeSpan CompleteItem()
        {
            this._stopWatch.Stop();
            return this._stopWatch.Elapsed;
        }

        public ProgressItem CreateNestedItem(string taskName)
        {
            // The children list is created lazily; null means a leaf, which CaculateRunningTimes
            // and ToStringList both check.
            if (this._nestedProgessItems == null)
            {
                this._nestedProgessItems = new List<ProgressItem>();
            }

            var progressItem = CreateMonitor(taskName);
            this._nestedProgessItems.Add(progressItem);
            return progressItem;
        }

        public void SetItemError(Exception ex)
        {
            this.error = ex;
        }

        #endregion

        #region Overrides of Object

        [DebuggerStepThrough]
        public override string ToString()
        {
            var builder = new StringBuilder(2048);
            builder.Append("\n");
            foreach(var line in this.ToStringList())
            {
                builder.AppendLine(line);
            }

            return builder.ToString();
        }

        [DebuggerStepThrough]
        public IEnumerable<string> ToStringList()
        {
            this.CaculateRunningTimes();

            // Each entry holds the siblings at one depth that are not printed yet; the last entry
            // is the deepest level being walked.
            var stack = new List<List<ProgressItem>>
            {
                new List<ProgressItem> {this}
            };

            while (stack.Count > 0)
            {
                var currentList = stack[stack.Count - 1];
                if (currentList.Count == 0)
                {
                    stack.RemoveAt(stack.Count - 1);
                    continue;
                }

                var item = currentList[0];
                // The item is removed before the prefix is built, so a non-zero count at an
                // ancestor level means that level still has siblings to print.
                currentList.RemoveAt(0);
                var prefix = string.Empty;

                for (int i = 0; i < stack.Count - 1; i++)
                {
                    // For example, two levels above with one sibling still pending at the top
                    // level and none at the next give the prefix "|     ", which draws the
                    // vertical line only for the open branch.
                    prefix += stack[i].Count > 0 ? "|  " : "   ";
                }
                string taskName = prefix + "+-  " + item._taskName;
                string prefixForTime = prefix + "+-  ";
                string percentage = item._timePecentage.ToString("P2");
                string milliseconded = item._stopWatch.ElapsedMilliseconds + " ms";

                string failedReson = string.Empty;
                if (item.error != null)
                {
                    failedReson = string.Format("[FAILED] {0} Target Site: {1}", item.error.GetType(), item.error.TargetSite);
                }


                // The name column is padded to the longest name plus 35 characters, so a longest
                // name of 10 gives {0,-45}.
                string text = string.Format("{0,-" + (this.maxNameLenght + 35) + "}{1}{2,-10}{3} {4}", taskName, prefixForTime, percentage, milliseconded,
                                            failedReson);
                yield return text;

                if (item._nestedProgessItems != null
                    && item._nestedProgessItems.Count > 0)
                {
                    // A copy is pushed because printing removes items from the list, which must
                    // not empty the real child collection.
                    stack.Add(new List<ProgressItem>(item._nestedProgessItems));
                }
            }
        }

        private long CaculateRunningTimes()
        {
            //Update percentage 
            if (this._nestedProgessItems == null )
            {
                // Items still running report the time elapsed so far, because their stopwatch has
                // not been stopped.
                return this._stopWatch.ElapsedMilliseconds;
            }            

            foreach(var item in this._nestedProgessItems)
            {
                if (item != null)
                {
                    // A child at 250 ms under a parent at 1000 ms gets 0.25, printed as 25.00 % by
                    // the P2 format. With a parent at 0 ms, the double division yields NaN or
                    // infinity rather than throwing.
                    item._timePecentage = (item.CaculateRunningTimes()) / ((double) this._stopWatch.ElapsedMilliseconds);
                    this.maxNameLenght = Math.Max(this.maxNameLenght, item.maxNameLenght);
                }
            }

            return this._stopWatch.ElapsedMilliseconds;
        }

        #endregion
    }
}
