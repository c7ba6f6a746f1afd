using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DrabeTia.Client.OptionControls
{
	partial class HardwareOptionsControl : DrabeTia.Windows.Forms.XtraOptionsPane
	{
		public DeviceActionMappingControl deviceActionMappingControl1;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl headerLabelControl;
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HardwareOptionsControl));
			this.headerLabelControl = new DevExpress.XtraEditors.LabelControl();
			this.deviceActionMappingControl1 = new DeviceActionMappingControl(this.components);
			this.SuspendLayout();
			// 
			// headerLabelControl
			// 
			this.headerLabelControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("headerLabelControl.Appearance.Font")));
			this.headerLabelControl.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("headerLabelControl.Appearance.ForeColor")));
			resources.ApplyResources(this.headerLabelControl, "headerLabelControl");
			this.headerLabelControl.Name = "headerLabelControl";
			// 
			// deviceActionMappingControl1
			// 
			resources.ApplyResources(this.deviceActionMappingControl1, "deviceActionMappingControl1");
			this.deviceActionMappingControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("deviceActionMappingControl1.Appearance.BackColor")));
			this.deviceActionMappingControl1.Appearance.Options.UseBackColor = true;
			this.deviceActionMappingControl1.Mappings = null;
			this.deviceActionMappingControl1.Name = "deviceActionMappingControl1";
			this.deviceActionMappingControl1.MappingsChanged += new System.EventHandler(this.deviceActionMappingControl1_MappingsChanged);
			// 
			// HardwareOptionsControl
			// 
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("HardwareOptionsControl.Appearance.BackColor")));
			this.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.headerLabelControl);
			this.Controls.Add(this.deviceActionMappingControl1);
			this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.Name = "HardwareOptionsControl";
			this.Load += new System.EventHandler(this.HardwareOptionsControl_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
