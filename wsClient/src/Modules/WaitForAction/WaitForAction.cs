/*
 * Base for modal wait dialogs. Initialize builds a WaitForActionForm and hands it the four
 * abstract background-worker callbacks and three caption strings. ShowDialog blocks on that form
 * and returns its ActionDialogResult, and Close shuts it. Subclasses must call Initialize before
 * any other member, because view stays null until then.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DrabeTia.Client.Modules.WaitForAction.View;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Modules.WaitForAction
{
    using Client.Resources;

    public abstract class WaitForAction
    {
        /// <summary>
        /// Set only by Initialize; ShowDialog and Close dereference it without a null check.
        /// </summary>
        internal WaitForActionForm view;


        internal void Initialize (string titleText,
                                  string waitingForText,
                                  string changeJobCountText)
        {
            view = new WaitForActionForm (BackgroundWorkerOnRunWorkerCompleted,
                                          BackgroundWorkerOnWorking,
                                          BackgroundWorkerOnStart,
                                          BackgroundWorkerCanceled,
                                          titleText,
                                          waitingForText,
                                          changeJobCountText);
        }

        public WaitForActionDialogResult ShowDialog ()
        {
            view.ShowDialog ();

            // Read after the modal call returns, so it reflects whatever a subclass set through
            // the view before the form closed.
            return view.ActionDialogResult;
        }

        public WaitForActionDialogResult ShowDialog (IWin32Window owner)
        {
            view.ShowDialog (owner);
            return view.ActionDialogResult;
        }

        public void Close ()
        {
            view.Close ();
        }

        internal abstract void BackgroundWorkerOnRunWorkerCompleted (object sender, RunWorkerCompletedEventArgs args);

        internal abstract bool BackgroundWorkerOnWorking (object sender, DoWorkEventArgs args);

        internal abstract bool BackgroundWorkerOnStart (object sender, DoWorkEventArgs args);

        internal abstract void BackgroundWorkerCanceled (object sender, DoWorkEventArgs args);
    }
}
