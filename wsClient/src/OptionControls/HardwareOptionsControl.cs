/*
 * Options pane wrapping a hosted mapping control: any mapping change marks the pane dirty, and
 * saving clears that flag, then hands saving and validation to the hosted control.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using DrabeTia.Client;
using DrabeTia.Client.Properties;

namespace DrabeTia.Client.OptionControls
{
	internal partial class HardwareOptionsControl : DrabeTia.Windows.Forms.XtraOptionsPane
	{
		private void HardwareOptionsControl_Load(System.Object eventSender, System.EventArgs eventArgs)
		{
		}

		private void deviceActionMappingControl1_MappingsChanged(object sender, EventArgs e)
		{
			IsDirty = true;
		}

		internal void SaveSettings()
		{
			// The flag is cleared before the hosted control saves, so if that save throws, the
			// pane still reads as clean.
			IsDirty = false;
			deviceActionMappingControl1.SaveSettings();
		}

		public bool CheckSettings()
		{
			return deviceActionMappingControl1.CheckSettings();
		}

		public HardwareOptionsControl(IContainer container)
		{
			// Registering with the container ties this pane's disposal to the container's.
			container.Add(this);
			InitializeComponent();
		}

		// Component overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
