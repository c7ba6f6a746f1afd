/*
 * Lets the user edit, save and test the script attached to each program event. The constructor
 * registers the default instance, builds the controls and applies captions from the language
 * resource. When the form is shown it centres itself and fills both combos. Setting the event
 * combo to its first item raises the selection handler, which loads that event's script from
 * Scripts into the fields. Save and Test both rebuild a script from the fields with EditedScript,
 * so Scripts must be assigned before the form is shown and before either button is clicked.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DrabeTia.Client.Resources;
using DevExpress.XtraEditors;

namespace Drabetia.Dictation.Client.Scripts
{
	/// <summary>
	/// Editor for one script: event, language, timeout, run flag and text. Captions come from the
	/// language resource file rather than the designer text.
	/// </summary>
	internal class EditForm : DevExpress.XtraEditors.XtraForm
	{

		private string[] visualControls = new string[] { "components", "ToolTipMain", "popupListBox", "tmrAutologoff", "CmdHelp", "CmdTest", "CmdSave", "CmdExit", "ChkRun", "TxtTimeout", "ComboLanguage", "ComboEvents", "TxtEdit", "UpDown", "LblTimeout", "LblLanguage", "LblEvents", "listBoxHelper1" };
		public ToolTip ToolTipMain;
		public ListBox popupListBox;
		public Timer tmrAutologoff;
		public SimpleButton CmdHelp;
		public SimpleButton CmdTest;
		public SimpleButton CmdSave;
		public SimpleButton CmdExit;
		public CheckEdit ChkRun;
		public SpinEdit TxtTimeout;
		public ComboBoxEdit ComboLanguage;
		public ComboBoxEdit ComboEvents;
		public MemoEdit TxtEdit;
		public LabelControl LblTimeout;
		public LabelControl LblLanguage;
		public LabelControl LblEvents;
        private UpgradeHelpers.VB6.Gui.ListBoxHelper listBoxHelper1;
        private System.ComponentModel.IContainer components;

		#region Default Instance

		private static EditForm m_vb6FormDefInstance;
		private static bool m_InitializingDefInstance;
		public static EditForm DefInstance
		{
			get
			{
				// A closed form is disposed, so the next access builds a fresh instance instead of
				// returning the dead one.
				if (m_vb6FormDefInstance == null || m_vb6FormDefInstance.IsDisposed)
				{
					// The constructor reads this flag and registers itself as the default instance
					// while it is being built here.
					m_InitializingDefInstance = true;
					m_vb6FormDefInstance = CreateInstance();
					m_InitializingDefInstance = false;
				}
				return m_vb6FormDefInstance;
			}
			set
			{
				// Assigning null makes the next get build and register a new form.
				m_vb6FormDefInstance = value;
			}
		}

		/// <summary>
		/// Added by the VB.NET to C# Upgrade Assistant to fix an issue with the Sub New() constructor usage within the codebase.
		/// </summary>
		public static EditForm CreateInstance()
		{
			var theInstance = new EditForm();
			return theInstance;
		}

		#endregion
		#region Upgrade Support
		/// <summary>
		/// SetLanguage creates a new resource object on every call.
		/// </summary>
		private DrabeTia.Client.Resources.wsclsResource m_objResource = null;
		/// <summary>
		/// Supplies the scripts to load, store and run. While it is null, changing the event
		/// selection leaves the fields unchanged.
		/// </summary>
		internal clsWsiScripts Scripts;
		/// <summary>
		/// Together with ScreenWidth and ScreenHeight, this describes the area the form is centred
		/// in when shown. ScreenLeft shifts only the horizontal position, and no offset is added to
		/// Top.
		/// </summary>
		public int ScreenLeft = 0;
		public int ScreenWidth = 800;
		public int ScreenHeight = 600;
		#endregion

		#region Windows Form Designer generated code
        /// <summary>
        /// The timeout spin edit is bounded to 1 through 999 here. The popup list box starts hidden
        /// and is only toggled by the Help button.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditForm));
            this.ToolTipMain = new System.Windows.Forms.ToolTip();
            this.popupListBox = new System.Windows.Forms.ListBox();
            this.tmrAutologoff = new System.Windows.Forms.Timer();
            this.CmdHelp = new DevExpress.XtraEditors.SimpleButton();
            this.CmdTest = new DevExpress.XtraEditors.SimpleButton();
            this.CmdSave = new DevExpress.XtraEditors.SimpleButton();
            this.CmdExit = new DevExpress.XtraEditors.SimpleButton();
            this.ChkRun = new DevExpress.XtraEditors.CheckEdit();
            this.ComboLanguage = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ComboEvents = new DevExpress.XtraEditors.ComboBoxEdit();
            this.TxtEdit = new DevExpress.XtraEditors.MemoEdit();
            this.LblTimeout = new DevExpress.XtraEditors.LabelControl();
            this.LblLanguage = new DevExpress.XtraEditors.LabelControl();
            this.LblEvents = new DevExpress.XtraEditors.LabelControl();
            this.listBoxHelper1 = new UpgradeHelpers.VB6.Gui.ListBoxHelper();
            this.TxtTimeout = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkRun.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboLanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboEvents.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtTimeout.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // popupListBox
            // 
            this.popupListBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.popupListBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.popupListBox.Location = new System.Drawing.Point(34, 300);
            this.popupListBox.Name = "popupListBox";
            this.popupListBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.listBoxHelper1.SetSelectionMode(this.popupListBox, System.Windows.Forms.SelectionMode.One);
            this.popupListBox.Size = new System.Drawing.Size(313, 121);
            this.popupListBox.TabIndex = 13;
            this.popupListBox.TabStop = false;
            this.popupListBox.Visible = false;
            // 
            // tmrAutologoff
            // 
            this.tmrAutologoff.Interval = 30000;
            // 
            // CmdHelp
            // 
            this.CmdHelp.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmdHelp.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CmdHelp.Appearance.Options.UseFont = true;
            this.CmdHelp.Appearance.Options.UseForeColor = true;
            this.CmdHelp.Cursor = System.Windows.Forms.Cursors.Default;
            this.CmdHelp.Location = new System.Drawing.Point(88, 248);
            this.CmdHelp.Name = "CmdHelp";
            this.CmdHelp.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.CmdHelp.Size = new System.Drawing.Size(65, 25);
            this.CmdHelp.TabIndex = 12;
            this.CmdHelp.TabStop = false;
            this.CmdHelp.Tag = "2406";
            this.CmdHelp.Text = "&Help";
            this.CmdHelp.Click += new System.EventHandler(this.CmdHelp_Click);
            // 
            // CmdTest
            // 
            this.CmdTest.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmdTest.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CmdTest.Appearance.Options.UseFont = true;
            this.CmdTest.Appearance.Options.UseForeColor = true;
            this.CmdTest.Cursor = System.Windows.Forms.Cursors.Default;
            this.CmdTest.Location = new System.Drawing.Point(168, 248);
            this.CmdTest.Name = "CmdTest";
            this.CmdTest.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.CmdTest.Size = new System.Drawing.Size(65, 25);
            this.CmdTest.TabIndex = 11;
            this.CmdTest.TabStop = false;
            this.CmdTest.Tag = "2407";
            this.CmdTest.Text = "&Test";
            this.CmdTest.Click += new System.EventHandler(this.CmdTest_Click);
            // 
            // CmdSave
            // 
            this.CmdSave.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmdSave.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CmdSave.Appearance.Options.UseFont = true;
            this.CmdSave.Appearance.Options.UseForeColor = true;
            this.CmdSave.Cursor = System.Windows.Forms.Cursors.Default;
            this.CmdSave.Location = new System.Drawing.Point(248, 248);
            this.CmdSave.Name = "CmdSave";
            this.CmdSave.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.CmdSave.Size = new System.Drawing.Size(65, 25);
            this.CmdSave.TabIndex = 10;
            this.CmdSave.TabStop = false;
            this.CmdSave.Tag = "2408";
            this.CmdSave.Text = "&Save";
            this.CmdSave.Click += new System.EventHandler(this.CmdSave_Click);
            // 
            // CmdExit
            // 
            this.CmdExit.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmdExit.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CmdExit.Appearance.Options.UseFont = true;
            this.CmdExit.Appearance.Options.UseForeColor = true;
            this.CmdExit.Cursor = System.Windows.Forms.Cursors.Default;
            this.CmdExit.Location = new System.Drawing.Point(328, 248);
            this.CmdExit.Name = "CmdExit";
            this.CmdExit.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.CmdExit.Size = new System.Drawing.Size(65, 25);
            this.CmdExit.TabIndex = 9;
            this.CmdExit.TabStop = false;
            this.CmdExit.Tag = "2409";
            this.CmdExit.Text = "E&xit";
            this.CmdExit.Click += new System.EventHandler(this.CmdExit_Click);
            // 
            // ChkRun
            // 
            this.ChkRun.Cursor = System.Windows.Forms.Cursors.Default;
            this.ChkRun.Location = new System.Drawing.Point(224, 56);
            this.ChkRun.Name = "ChkRun";
            this.ChkRun.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChkRun.Properties.Appearance.Options.UseFont = true;
            this.ChkRun.Properties.Caption = "Run Script";
            this.ChkRun.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ChkRun.Size = new System.Drawing.Size(169, 19);
            this.ChkRun.TabIndex = 7;
            this.ChkRun.TabStop = false;
            this.ChkRun.Tag = "2405";
            // 
            // ComboLanguage
            // 
            this.ComboLanguage.Cursor = System.Windows.Forms.Cursors.Default;
            this.ComboLanguage.Location = new System.Drawing.Point(144, 32);
            this.ComboLanguage.Name = "ComboLanguage";
            this.ComboLanguage.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ComboLanguage.Properties.Appearance.Options.UseFont = true;
            this.ComboLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ComboLanguage.Properties.Sorted = true;
            this.ComboLanguage.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ComboLanguage.Size = new System.Drawing.Size(153, 20);
            this.ComboLanguage.TabIndex = 5;
            this.ComboLanguage.TabStop = false;
            // 
            // ComboEvents
            // 
            this.ComboEvents.Cursor = System.Windows.Forms.Cursors.Default;
            this.ComboEvents.Location = new System.Drawing.Point(144, 8);
            this.ComboEvents.Name = "ComboEvents";
            this.ComboEvents.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ComboEvents.Properties.Appearance.Options.UseFont = true;
            this.ComboEvents.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ComboEvents.Properties.Sorted = true;
            this.ComboEvents.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ComboEvents.Size = new System.Drawing.Size(249, 20);
            this.ComboEvents.TabIndex = 4;
            this.ComboEvents.TabStop = false;
            this.ComboEvents.SelectedIndexChanged += new System.EventHandler(this.ComboEvents_SelectedIndexChanged);
            // 
            // TxtEdit
            // 
            this.TxtEdit.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.TxtEdit.Location = new System.Drawing.Point(8, 80);
            this.TxtEdit.Name = "TxtEdit";
            this.TxtEdit.Properties.Appearance.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TxtEdit.Properties.Appearance.Options.UseFont = true;
            this.TxtEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.TxtEdit.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TxtEdit.Size = new System.Drawing.Size(385, 22);
            this.TxtEdit.TabIndex = 0;
            // 
            // LblTimeout
            // 
            this.LblTimeout.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblTimeout.Appearance.Options.UseFont = true;
            this.LblTimeout.Cursor = System.Windows.Forms.Cursors.Default;
            this.LblTimeout.Location = new System.Drawing.Point(8, 56);
            this.LblTimeout.Name = "LblTimeout";
            this.LblTimeout.Size = new System.Drawing.Size(69, 13);
            this.LblTimeout.TabIndex = 3;
            this.LblTimeout.Tag = "2404";
            this.LblTimeout.Text = "Timeout (secs)";
            // 
            // LblLanguage
            // 
            this.LblLanguage.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblLanguage.Appearance.Options.UseFont = true;
            this.LblLanguage.Cursor = System.Windows.Forms.Cursors.Default;
            this.LblLanguage.Location = new System.Drawing.Point(8, 32);
            this.LblLanguage.Name = "LblLanguage";
            this.LblLanguage.Size = new System.Drawing.Size(78, 13);
            this.LblLanguage.TabIndex = 2;
            this.LblLanguage.Tag = "2403";
            this.LblLanguage.Text = "Script Language";
            // 
            // LblEvents
            // 
            this.LblEvents.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblEvents.Appearance.Options.UseFont = true;
            this.LblEvents.Cursor = System.Windows.Forms.Cursors.Default;
            this.LblEvents.Location = new System.Drawing.Point(8, 8);
            this.LblEvents.Name = "LblEvents";
            this.LblEvents.Size = new System.Drawing.Size(75, 13);
            this.LblEvents.TabIndex = 1;
            this.LblEvents.Tag = "2402";
            this.LblEvents.Text = "Program Events";
            // 
            // TxtTimeout
            // 
            this.TxtTimeout.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.TxtTimeout.Location = new System.Drawing.Point(144, 56);
            this.TxtTimeout.Name = "TxtTimeout";
            this.TxtTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.TxtTimeout.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.TxtTimeout.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.TxtTimeout.Size = new System.Drawing.Size(43, 20);
            this.TxtTimeout.TabIndex = 15;
            // 
            // EditForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 453);
            this.ControlBox = false;
            this.Controls.Add(this.TxtTimeout);
            this.Controls.Add(this.popupListBox);
            this.Controls.Add(this.CmdHelp);
            this.Controls.Add(this.CmdTest);
            this.Controls.Add(this.CmdSave);
            this.Controls.Add(this.CmdExit);
            this.Controls.Add(this.ChkRun);
            this.Controls.Add(this.ComboLanguage);
            this.Controls.Add(this.ComboEvents);
            this.Controls.Add(this.TxtEdit);
            this.Controls.Add(this.LblTimeout);
            this.Controls.Add(this.LblLanguage);
            this.Controls.Add(this.LblEvents);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(4, 23);
            this.Name = "EditForm";
            this.Tag = "2401";
            this.Text = "Drabetia Script Editor";
            this.Closed += new System.EventHandler(this.EditForm_Closed);
            this.Shown += new System.EventHandler(this.EditForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.ChkRun.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboLanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboEvents.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtTimeout.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		#region Upgrade Support
		#endregion

		public EditForm()
		{
            // Only the first live form becomes the default instance; later ones never replace it
            // here.
            if (m_vb6FormDefInstance == null)
            {
                if (m_InitializingDefInstance)
                {
                    m_vb6FormDefInstance = this;
                }
                else
                {
                    // EntryPoint is null when the executing assembly has no entry point, so the
                    // DeclaringType access throws; that case just skips registration.
                    try
                    {
                        // The form registers itself when its own type declares the assembly's
                        // entry point.
                        if (System.Reflection.Assembly.GetExecutingAssembly().EntryPoint.DeclaringType == this.GetType())
                        {
                            m_vb6FormDefInstance = this;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            InitializeComponent();
            // This must run after InitializeComponent because it writes to the labels and buttons
            // created there.
            SetLanguage();
        }

        private void EditForm_Closed(Object eventSender, EventArgs eventArgs)
        {
            // Runs when the Exit button closes the form.
            UpgradeHelpers.VB6.Utils.MemoryHelper.ReleaseMemory();
        }

        /// <summary>
        /// Can be called again after glb_strLanguage changes, to redo every caption in place.
        /// </summary>
        public void SetLanguage()
        {
            m_objResource = null;

            //UPGRADE_NOTE: Object m_objResource may not be destroyed until it is garbage collected. Click for more: 'ms-help://MS.VSCC.v80/dv_commoner/local/redirect.htm?keyword="6E35BFF6-CD74-4B09-9689-3E1A43DF8969"'
            m_objResource = new DrabeTia.Client.Resources.wsclsResource();

            //'get the language resource file as saved according to
            //'language in application INI
            m_objResource.LoadLanguage(Drabetia.Dictation.Client.Scripts.Global.glb_strLanguage);

            // Resource ids match the Tag values set on each control in the designer, 2401 to 2409.
            this.Text = m_objResource.GetResourceString(2401);
            LblEvents.Text = m_objResource.GetResourceString(2402);
            LblLanguage.Text = m_objResource.GetResourceString(2403);
            LblTimeout.Text = m_objResource.GetResourceString(2404);
            ChkRun.Text = m_objResource.GetResourceString(2405);
            CmdHelp.Text = m_objResource.GetResourceString(2406);
            CmdTest.Text = m_objResource.GetResourceString(2407);
            CmdSave.Text = m_objResource.GetResourceString(2408);
            CmdExit.Text = m_objResource.GetResourceString(2409);
        }

		private void EditForm_Shown(Object sender, EventArgs e)
		{
			// Integer halves centre the form. A 460x480 form on the default 800x600 gets Top 60
			// and Left 170.
			Top = (ScreenHeight - Height) / 2;
			Left = ScreenLeft + (ScreenWidth - Width) / 2;
			LoadEvents();
		}

		/// <summary>
		/// Lists the program events and the script languages, and shows the first event's script.
		/// </summary>
		private void LoadEvents()
		{
			// The converter produces the text shown for each enum value in the current UI culture.
			// Because the combo is Sorted, items end up in order of that text, not numeric order.
			var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Drabetia.Dictation.Data.Configuration.TypistScriptEvents));
			ComboEvents.Properties.Items.Clear();
			foreach (Drabetia.Dictation.Data.Configuration.TypistScriptEvents scriptEvent in Enum.GetValues(typeof(Drabetia.Dictation.Data.Configuration.TypistScriptEvents)))
			{
				ComboEvents.Properties.Items.Add(new ScriptEventItem((int)scriptEvent, converter.ConvertToString(null, System.Globalization.CultureInfo.CurrentUICulture, scriptEvent)));
			}
			ComboLanguage.Properties.Items.Clear();
			ComboLanguage.Properties.Items.Add("C#");
			ComboLanguage.Properties.Items.Add("VB");
			// Both combos are filled first, so the handler this raises can select "C#" or "VB".
			// The first script shown belongs to whichever event sorts first by description.
			ComboEvents.SelectedIndex = 0;
		}

		/// <summary>
		/// Shows the script of the chosen event, or an empty C# script.
		/// </summary>
		private void ComboEvents_SelectedIndexChanged(Object eventSender, EventArgs eventArgs)
		{
			var item = ComboEvents.SelectedItem as ScriptEventItem;
			if (item == null || Scripts == null)
			{
				return;
			}
			// An event without a stored script gets a default one: C#, a 30 second timeout and Run
			// left unchecked.
			var script = Scripts.GetScript(item.EventNumber) ?? new clsWsiScript { m_lngScriptEventNumber = item.EventNumber, m_strScriptLanguage = "C#", m_lngScriptTimeout = 30 };
			TxtEdit.Text = script.m_strScriptText;
			// Any language starting with "VB", in any case, selects VB. Everything else selects
			// C#; for example "vbscript" gives VB and "JScript" gives C#.
			ComboLanguage.SelectedItem = script.m_strScriptLanguage.StartsWith("VB", StringComparison.OrdinalIgnoreCase) ? "VB" : "C#";
			// Clamps to the spin edit's range, so a stored 0 shows as 1 and 5000 shows as 999.
			TxtTimeout.Value = Math.Max(1, Math.Min(999, script.m_lngScriptTimeout));
			ChkRun.Checked = script.m_blnRunScript;
		}

		/// <summary>
		/// The script as the fields show it.
		/// </summary>
		private clsWsiScript EditedScript()
		{
			// The language falls back to "C#" when nothing is selected. The (int) cast drops any
			// fraction of the timeout, so 2.7 becomes 2.
			return new clsWsiScript
			{
				m_lngScriptEventNumber = ((ScriptEventItem)ComboEvents.SelectedItem).EventNumber,
				m_strScriptLanguage = Convert.ToString(ComboLanguage.SelectedItem ?? "C#"),
				m_lngScriptTimeout = (int)TxtTimeout.Value,
				m_blnRunScript = ChkRun.Checked,
				m_strScriptText = TxtEdit.Text
			};
		}

		private void CmdSave_Click(Object eventSender, EventArgs eventArgs)
		{
			// The edited script is put into the collection before the collection is persisted, so
			// the save includes it.
			Scripts.SetScript(EditedScript());
			Scripts.SaveScripts();
		}

		/// <summary>
		/// Runs the script as it stands, without saving it.
		/// </summary>
		private void CmdTest_Click(Object eventSender, EventArgs eventArgs)
		{
			Scripts.Run(EditedScript());
		}

		/// <summary>
		/// Shows, or hides again, the members of the objects a script's Main can take.
		/// </summary>
		private void CmdHelp_Click(Object eventSender, EventArgs eventArgs)
		{
			// The list is rebuilt on each opening. Hiding it again leaves the items in place until
			// the next opening.
			if (!popupListBox.Visible)
			{
				popupListBox.Items.Clear();
				foreach (var type in new[] { typeof(clsWsiTypist), typeof(Drabetia.Dictation.Client.Client2.clswsiTypistCurrentJob), typeof(clsWsiScripts) })
				{
					// Keeps public instance members declared on the type itself: properties, plus
					// methods that are not special names. This drops property accessors and event
					// add/remove methods. Entries read like "clsWsiScripts.SaveScripts".
					foreach (var member in type.GetMembers(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)
						.Where(member => member.MemberType == System.Reflection.MemberTypes.Property || member.MemberType == System.Reflection.MemberTypes.Method && !((System.Reflection.MethodInfo)member).IsSpecialName))
					{
						popupListBox.Items.Add(type.Name + "." + member.Name);
					}
				}
			}
			// Flips visibility after the list has been filled, so the first click shows it and the
			// next click hides it.
			popupListBox.Visible = !popupListBox.Visible;
		}

		private void CmdExit_Click(Object eventSender, EventArgs eventArgs)
		{
			// Closing raises EditForm_Closed.
			Close();
		}

		/// <summary>
		/// A program event in the events list.
		/// </summary>
		private class ScriptEventItem
		{
			/// <summary>
			/// Holds the enum value as an int. EditedScript copies it into the script's event
			/// number.
			/// </summary>
			public readonly int EventNumber;
			private readonly string description;

			public ScriptEventItem(int eventNumber, string description)
			{
				EventNumber = eventNumber;
				this.description = description;
			}

			/// <summary>
			/// The combo displays and sorts items by this text.
			/// </summary>
			public override string ToString()
			{
				return description;
			}
		}

	}
}
