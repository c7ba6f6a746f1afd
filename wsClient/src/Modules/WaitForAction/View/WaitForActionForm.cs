/*
 * Runs a caller-supplied wait on a BackgroundWorker behind a progress form. Loading the form wires
 * the worker's events and starts it. The worker calls the start callback once, then polls the
 * working callback every PollRate milliseconds until it returns true (Success) or cancellation is
 * requested. In every other case it calls the canceled callback. The form starts fully transparent
 * and turns opaque only after WaitTimeBeforeFormIsVisible milliseconds of polling, so short waits
 * never show. ActionDialogResult is the shared outcome: None at start, then Success, Cancelled or
 * Failed. UI updates are marshalled to the UI thread with Invoke.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DrabeTia.Client.Resources;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Modules.WaitForAction.View
{
	public class WaitForActionForm : XtraForm
	{
		/// <summary>
		/// The worker thread invokes the start, working and canceled callbacks, while completed
		/// runs from the RunWorkerCompleted event.
		/// </summary>
		private readonly Action<object, RunWorkerCompletedEventArgs> backgroundWorkerOnRunWorkerCompleted;
		private readonly Func<object, DoWorkEventArgs, bool> backgroundWorkerOnWorking;
		private readonly Func<object, DoWorkEventArgs, bool> backgroundWorkerOnStart;
		private readonly Action<object, DoWorkEventArgs> backgroundWorkerCanceled;
		/// <summary>
		/// Written by the worker (None, Success), the Cancel button (Cancelled) and
		/// BackgroundWorkerError (Failed).
		/// </summary>
		private WaitForActionDialogResult _WaitForActionDialogResult;
		private string changeJobCountText;
		private IContainer components;
		private ProgressBarControl progressBarControl;
		private LabelControl WaitingForlabel;
		private SimpleButton btnCancel;
		private BackgroundWorker backgroundWorker;
		private LabelControl lblJobCount;
		private MarqueeProgressBarControl marqueeProgressBarControl;
		public WaitForActionDialogResult ActionDialogResult
		{
			get
			{
				return this._WaitForActionDialogResult;
			}
			set
			{
				this._WaitForActionDialogResult = value;
			}
		}

		/// <summary>
		/// Milliseconds of polling before the transparent form is made opaque; the default is 1000.
		/// </summary>
		private int _WaitTimeBeforeFormIsVisible = 1000;
		public int WaitTimeBeforeFormIsVisible
		{
			get
			{
				return this._WaitTimeBeforeFormIsVisible;
			}
			set
			{
				this._WaitTimeBeforeFormIsVisible = value;
			}
		}

		/// <summary>
		/// Milliseconds the worker sleeps after each unsuccessful poll; the default of 20 allows at
		/// most about 50 polls a second.
		/// </summary>
		private int _PollRate = 20;
		public int PollRate
		{
			get
			{
				return this._PollRate;
			}
			set
			{
				this._PollRate = value;
			}
		}

		/// <summary>
		/// changeJobCountText is a composite format whose {0} receives the job number.
		/// AllowTransparency must be on for the Opacity of 0 to take effect, so the form stays
		/// invisible until the worker raises it.
		/// </summary>
		public WaitForActionForm(Action<object, RunWorkerCompletedEventArgs> backgroundWorkerOnRunWorkerCompleted, Func<object, DoWorkEventArgs, bool> backgroundWorkerOnWorking, Func<object, DoWorkEventArgs, bool> backgroundWorkerOnStart, Action<object, DoWorkEventArgs> backgroundWorkerCanceled, string titleText, string waitingForText, string changeJobCountText)
		{
			this.backgroundWorkerOnRunWorkerCompleted = backgroundWorkerOnRunWorkerCompleted;
			this.backgroundWorkerOnWorking = backgroundWorkerOnWorking;
			this.backgroundWorkerOnStart = backgroundWorkerOnStart;
			this.backgroundWorkerCanceled = backgroundWorkerCanceled;
			this.InitializeComponent();
            this.Text = titleText;
			this.WaitingForlabel.Text = waitingForText;
			this.lblJobCount.Text = "";
			this.changeJobCountText = changeJobCountText;
			base.AllowTransparency = true;
			this.MakeOpacity(0);
			base.ShowInTaskbar = false;
		}
		/// <summary>
		/// Load fires after the window handle exists, so the worker's later Invoke calls on the
		/// form have a handle to marshal to.
		/// </summary>
		internal void WaitForActionForm_Load(object sender, EventArgs e)
		{
			this.backgroundWorker.DoWork += new DoWorkEventHandler(this.BackgroundWorkerOnDoWork);
			this.backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.BackgroundWorkerOnProgressChanged);
			this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorkerOnRunWorkerCompleted);
			this.backgroundWorker.RunWorkerAsync();
		}
		internal void BackgroundWorkerOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
		{
			Logger.Debug("WaitForActionForm : BackgroundWorkerOnRunWorkerCompleted", new object[0]);
			this.backgroundWorkerOnRunWorkerCompleted(sender, args);
		}
		/// <summary>
		/// Runs on the UI thread and skips updates while the form is hidden. UserState must be a
		/// boxed int, as ReportProgress supplies, or the cast throws.
		/// </summary>
		internal virtual void BackgroundWorkerOnProgressChanged(object sender, ProgressChangedEventArgs args)
		{
			if (this.Visible)
			{
				this.ChangeEditValue(args.ProgressPercentage);
				this.ChangeJobCountText((int)args.UserState);
			}
		}
		private void BackgroundWorkerOnDoWork(object sender, DoWorkEventArgs args)
		{
			Logger.Debug("BackgroundWorkerOnDoWork start", new object[0]);
			// If the form is already disposed, it returns without setting Cancel or calling the
			// canceled callback.
			if (base.IsDisposed)
			{
				return;
			}
			this.SetWaitForActionDialogResult(WaitForActionDialogResult.None);
			// If the start callback returns false, the loop is skipped and the run ends as
			// canceled.
			bool flag = this.backgroundWorkerOnStart(sender, args);
			if (flag)
			{
				DateTime now = System.DateTime.Now;
				checked
				{
					while (!this.backgroundWorker.CancellationPending)
					{
						// With the default of 1000 ms, a wait that succeeds after 600 ms never
						// shows the form. One still polling at 1000 ms turns opaque once, and the
						// Opacity test stops it repeating.
						if (base.Opacity == 0.0 && System.DateTime.Now - now >= TimeSpan.FromMilliseconds((double)this.WaitTimeBeforeFormIsVisible))
						{
							this.MakeOpacity(1);
						}
						// The working callback returns true when the wait is over; false means
						// sleep PollRate ms and poll again.
						bool flag2 = !this.backgroundWorkerOnWorking(sender, args);
						if (flag2)
						{
							Thread.Sleep(this.PollRate);
						}
						else
						{
							Logger.Debug("BackgroundWorkerOnDoWork success so close the dialog", new object[0]);
							this.SetWaitForActionDialogResult(WaitForActionDialogResult.Success);
							// Returning here leaves args.Cancel false, so RunWorkerCompleted sees
							// a normal completion.
							return;
						}
					}
				}
			}
			// Reached when the start callback fails or cancellation was requested; setting Cancel
			// marks the run as cancelled for RunWorkerCompleted.
			args.Cancel = true;
			this.backgroundWorkerCanceled(sender, args);
		}
		/// <summary>
		/// May be called from any thread. Off the UI thread, it runs ReportProgress synchronously
		/// through the form's Invoke, and the ref arguments are only read.
		/// </summary>
		internal void ReportProgress(ref int percent, ref int jobNumber)
		{
			if (base.IsDisposed)
			{
				return;
			}
			if (base.InvokeRequired)
			{
				base.Invoke(new Action<int, object>(this.backgroundWorker.ReportProgress), new object[]
				{
					percent,
					jobNumber
				});
				return;
			}
			if (!this.backgroundWorker.CancellationPending)
			{
				this.backgroundWorker.ReportProgress(percent, jobNumber);
			}
		}
		/// <summary>
		/// Marks the run Failed and sets the title to the localized error word followed by
		/// errorMessage. It relabels the Cancel button OK and does not stop the worker.
		/// </summary>
		public void BackgroundWorkerError(string errorMessage)
		{
			Logger.Debug("BackgroundWorkerError = Failed", new object[0]);
			this.SetWaitForActionDialogResult(WaitForActionDialogResult.Failed);
			this.Text = string.Format("{0} {1}", LangStrings.Error, errorMessage);
			this.btnCancel.Text = LangStrings.Ok;
		}
		/// <summary>
		/// A Failed result is kept; otherwise the result becomes Cancelled. CancelAsync only sets
		/// CancellationPending, which the worker loop checks before each poll. The button's
		/// DialogResult of OK also closes a modally shown form.
		/// </summary>
		internal virtual void btnCancel_Click(object sender, EventArgs e)
		{
			Logger.Debug("BackgroundWorkerError = Cancelled", new object[0]);
			if (this._WaitForActionDialogResult != WaitForActionDialogResult.Failed)
			{
				this.SetWaitForActionDialogResult(WaitForActionDialogResult.Cancelled);
			}
			this.backgroundWorker.CancelAsync();
		}
		/// <summary>
		/// For example, a format of "Job {0}" with jobNumber 3 shows "Job 3".
		/// </summary>
		public void ChangeJobCountText(int jobNumber)
		{
			if (base.InvokeRequired)
			{
				base.Invoke(new Action<int>(this.ChangeJobCountText), new object[]
				{
					jobNumber
				});
				return;
			}
			if (base.IsDisposed)
			{
				return;
			}
			this.lblJobCount.Text = string.Format(this.changeJobCountText, jobNumber);
		}
		/// <summary>
		/// In marquee mode the value sets the animation speed instead of a percentage.
		/// </summary>
		public void ChangeEditValue(int progressPercentage)
		{
			if (base.InvokeRequired)
			{
				base.Invoke(new Action<int>(this.ChangeEditValue), new object[]
				{
					progressPercentage
				});
				return;
			}
			if (base.IsDisposed)
			{
				return;
			}
			if (!this.marqueeProgressBarControl.Enabled)
			{
				this.progressBarControl.EditValue = progressPercentage;
				return;
			}
			this.marqueeProgressBarControl.Properties.MarqueeAnimationSpeed = progressPercentage;
		}
		/// <summary>
		/// Ignored after disposal, so the result set before the form was disposed is kept.
		/// </summary>
		public void SetWaitForActionDialogResult(WaitForActionDialogResult result)
		{
			Logger.Debug("SetWaitForActionDialogResult start", new object[0]);
			if (base.IsDisposed)
			{
				return;
			}
			this._WaitForActionDialogResult = result;
			Logger.Debug("SetWaitForActionDialogResult finish", new object[0]);
		}
		/// <summary>
		/// The shown callers pass only 0 or 1; any exception from setting Opacity is swallowed.
		/// </summary>
		internal virtual void MakeOpacity(int value)
		{
			if (base.InvokeRequired)
			{
				base.Invoke(new Action<int>(this.MakeOpacity), new object[]
				{
					value
				});
				return;
			}
			if (base.IsDisposed)
			{
				return;
			}
			try
			{
				base.Opacity = (double)value;
			}
			catch
			{
			}
		}
		/// <summary>
		/// Exactly one bar ends up enabled and visible, and ChangeEditValue chooses its target by
		/// the marquee bar's Enabled flag.
		/// </summary>
		public void MarqueeMode(bool enable)
		{
			if (base.InvokeRequired)
			{
				base.Invoke(new Action<bool>(this.MarqueeMode), new object[]
				{
					enable
				});
				return;
			}
			if (enable)
			{
				this.progressBarControl.Enabled = false;
				this.progressBarControl.Visible = false;
				this.marqueeProgressBarControl.Enabled = true;
				this.marqueeProgressBarControl.Visible = true;
				return;
			}
			this.progressBarControl.Enabled = true;
			this.progressBarControl.Visible = true;
			this.marqueeProgressBarControl.Enabled = false;
			this.marqueeProgressBarControl.Visible = false;
		}
		public DialogResult ErrorMessageBox(string message)
		{
			return System.Windows.Forms.MessageBox.Show(this, message, LangStrings.Notification, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
		}
		public DialogResult MessageBox(string message, MessageBoxIcon icon, MessageBoxButtons buttons)
		{
			return System.Windows.Forms.MessageBox.Show(this, message, LangStrings.Notification, buttons, icon, MessageBoxDefaultButton.Button1);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(WaitForActionForm));
			this.progressBarControl = new ProgressBarControl();
			this.WaitingForlabel = new LabelControl();
			this.btnCancel = new SimpleButton();
			this.backgroundWorker = new BackgroundWorker();
			this.lblJobCount = new LabelControl();
			this.marqueeProgressBarControl = new MarqueeProgressBarControl();
			((ISupportInitialize)this.progressBarControl.Properties).BeginInit();
			((ISupportInitialize)this.marqueeProgressBarControl.Properties).BeginInit();
			this.SuspendLayout();
			// 
			// progressBarControl
			// 
			resources.ApplyResources(this.progressBarControl, "progressBarControl");
			this.progressBarControl.Name = "progressBarControl";
			// 
			// WaitingForlabel
			// 
			this.WaitingForlabel.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
			resources.ApplyResources(this.WaitingForlabel, "WaitingForlabel");
			this.WaitingForlabel.Name = "WaitingForlabel";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// backgroundWorker
			// 
			this.backgroundWorker.WorkerReportsProgress = true;
			this.backgroundWorker.WorkerSupportsCancellation = true;
			// 
			// lblJobCount
			// 
			this.lblJobCount.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
			resources.ApplyResources(this.lblJobCount, "lblJobCount");
			this.lblJobCount.Name = "lblJobCount";
			// 
			// marqueeProgressBarControl
			// 
			resources.ApplyResources(this.marqueeProgressBarControl, "marqueeProgressBarControl");
			this.marqueeProgressBarControl.Name = "marqueeProgressBarControl";
			// 
			// WaitForActionForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ControlBox = false;
			this.Controls.Add(this.marqueeProgressBarControl);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.progressBarControl);
			this.Controls.Add(this.lblJobCount);
			this.Controls.Add(this.WaitingForlabel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "WaitForActionForm";
			this.Load += new EventHandler(this.WaitForActionForm_Load);
			((ISupportInitialize)this.progressBarControl.Properties).EndInit();
			((ISupportInitialize)this.marqueeProgressBarControl.Properties).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
