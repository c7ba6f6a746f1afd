namespace DrabeTia.Client
{
	using System;
	using System.Windows.Forms;

	public partial class ExceptionHandlerForm
    {
        internal enum WindowMode
        {
            Normal,
            Advanced
        }
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExceptionHandlerForm));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnAdvanced = new System.Windows.Forms.Button();
            this.btnCopyToClipboard = new System.Windows.Forms.Button();
            this.btnLog = new System.Windows.Forms.Button();
            this.lblExceptionMessage = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.splitterBottom = new System.Windows.Forms.Splitter();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lvModules = new System.Windows.Forms.ListView();
            this.chFileName = new System.Windows.Forms.ColumnHeader();
            this.chFileVersion = new System.Windows.Forms.ColumnHeader();
            this.chkModuleMemorySize = new System.Windows.Forms.ColumnHeader();
            this.chFullPath = new System.Windows.Forms.ColumnHeader();
            this.chFileDescription = new System.Windows.Forms.ColumnHeader();
            this.chIsDebug = new System.Windows.Forms.ColumnHeader();
            this.chProductName = new System.Windows.Forms.ColumnHeader();
            this.chProductVersion = new System.Windows.Forms.ColumnHeader();
            this.chCompanyName = new System.Windows.Forms.ColumnHeader();
            this.chInternalName = new System.Windows.Forms.ColumnHeader();
            this.chkOriginalFilename = new System.Windows.Forms.ColumnHeader();
            this.chComments = new System.Windows.Forms.ColumnHeader();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lvSystem = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chValue = new System.Windows.Forms.ColumnHeader();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtExceptionDetails = new System.Windows.Forms.TextBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlTop.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnAdvanced);
            this.pnlTop.Controls.Add(this.btnCopyToClipboard);
            this.pnlTop.Controls.Add(this.btnLog);
            this.pnlTop.Controls.Add(this.lblExceptionMessage);
            this.pnlTop.Controls.Add(this.btnOK);
			resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // btnAdvanced
            // 
			resources.ApplyResources(this.btnAdvanced, "btnAdvanced");
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.UseVisualStyleBackColor = true;
            this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
            // 
            // btnCopyToClipboard
            // 
			resources.ApplyResources(this.btnCopyToClipboard, "btnCopyToClipboard");
            this.btnCopyToClipboard.Name = "btnCopyToClipboard";
            this.btnCopyToClipboard.UseVisualStyleBackColor = true;
            this.btnCopyToClipboard.Click += new System.EventHandler(this.btnCopyToClipboard_Click);
            // 
            // btnLog
            // 
			resources.ApplyResources(this.btnLog, "btnLog");
            this.btnLog.Name = "btnLog";
            this.btnLog.UseVisualStyleBackColor = true;
            this.btnLog.Click += new System.EventHandler(this.btnLog_Click);
            // 
            // lblExceptionMessage
            // 
			resources.ApplyResources(this.lblExceptionMessage, "lblExceptionMessage");
            this.lblExceptionMessage.ForeColor = System.Drawing.Color.Black;
            this.lblExceptionMessage.Name = "lblExceptionMessage";
            // 
            // btnOK
            // 
			resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // splitterBottom
            // 
			resources.ApplyResources(this.splitterBottom, "splitterBottom");
            this.splitterBottom.Name = "splitterBottom";
            this.splitterBottom.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lvModules);
			resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lvModules
            // 
            this.lvModules.Columns.AddRange(new ColumnHeader[] {
            this.chFileName,
            this.chFileVersion,
            this.chkModuleMemorySize,
            this.chFullPath,
            this.chFileDescription,
            this.chIsDebug,
            this.chProductName,
            this.chProductVersion,
            this.chCompanyName,
            this.chInternalName,
            this.chkOriginalFilename,
            this.chComments});
			resources.ApplyResources(this.lvModules, "lvModules");
            this.lvModules.FullRowSelect = true;
            this.lvModules.Name = "lvModules";
            this.lvModules.ShowItemToolTips = true;
            this.lvModules.UseCompatibleStateImageBehavior = false;
            this.lvModules.View = System.Windows.Forms.View.Details;
            // 
            // chFileName
            // 
			resources.ApplyResources(this.chFileName, "chFileName");
            // 
            // chFileVersion
            // 
			resources.ApplyResources(this.chFileVersion, "chFileVersion");
            // 
            // chkModuleMemorySize
            // 
			resources.ApplyResources(this.chkModuleMemorySize, "chkModuleMemorySize");
            // 
            // chFullPath
            // 
			resources.ApplyResources(this.chFullPath, "chFullPath");
            // 
            // chFileDescription
            // 
			resources.ApplyResources(this.chFileDescription, "chFileDescription");
            // 
            // chIsDebug
            // 
			resources.ApplyResources(this.chIsDebug, "chIsDebug");
            // 
            // chProductName
            // 
			resources.ApplyResources(this.chProductName, "chProductName");
            // 
            // chProductVersion
            // 
			resources.ApplyResources(this.chProductVersion, "chProductVersion");
            // 
            // chCompanyName
            // 
			resources.ApplyResources(this.chCompanyName, "chCompanyName");
            // 
            // chInternalName
            // 
			resources.ApplyResources(this.chInternalName, "chInternalName");
            // 
            // chkOriginalFilename
            // 
			resources.ApplyResources(this.chkOriginalFilename, "chkOriginalFilename");
            // 
            // chComments
            // 
			resources.ApplyResources(this.chComments, "chComments");
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lvSystem);
			resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // lvSystem
            // 
            this.lvSystem.Columns.AddRange(new ColumnHeader[] {
            this.chName,
            this.chValue});
			resources.ApplyResources(this.lvSystem, "lvSystem");
            this.lvSystem.Name = "lvSystem";
            this.lvSystem.UseCompatibleStateImageBehavior = false;
            this.lvSystem.View = System.Windows.Forms.View.Details;
            // 
            // chName
            // 
			resources.ApplyResources(this.chName, "chName");
            // 
            // chValue
            // 
			resources.ApplyResources(this.chValue, "chValue");
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtExceptionDetails);
			resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // txtExceptionDetails
            // 
			resources.ApplyResources(this.txtExceptionDetails, "txtExceptionDetails");
            this.txtExceptionDetails.Name = "txtExceptionDetails";
            // 
            // splitter1
            // 
			resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // ExceptionHandlerForm
            // 
			resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.splitterBottom);
            this.Controls.Add(this.groupBox1);
            this.Name = "ExceptionHandlerForm";
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private Panel pnlTop;

        private Button btnOK;

        private Label lblExceptionMessage;

        private Splitter splitterBottom;

        private GroupBox groupBox1;

        private ListView lvModules;

        private ColumnHeader chFileName;

        private ColumnHeader chFileVersion;

        private ColumnHeader chkModuleMemorySize;

        private ColumnHeader chFullPath;

        private ColumnHeader chFileDescription;

        private ColumnHeader chIsDebug;

        private ColumnHeader chProductName;

        private ColumnHeader chProductVersion;

        private ColumnHeader chCompanyName;

        private ColumnHeader chInternalName;

        private ColumnHeader chkOriginalFilename;

        private ColumnHeader chComments;

        private GroupBox groupBox2;

        private GroupBox groupBox3;

        private TextBox txtExceptionDetails;

        private ListView lvSystem;

        private ColumnHeader chName;

        private ColumnHeader chValue;

        private Splitter splitter1;

        private Button btnLog;

        private Button btnAdvanced;

        private Button btnCopyToClipboard;
    }
}
