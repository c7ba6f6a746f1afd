/*
 * Edits a list of device button mappings in a grid, plus a side panel for choosing the
 * complementary action of Toggle and Momentary rows. The Mappings setter binds a
 * DeviceActionMappingSet to the grid's binding source, and Load fills the behaviour, button and
 * action lookups and binds the grid, but only if a device manager was assigned first. When a row's
 * behaviour changes between Trigger and the other values, the row object is swapped between
 * DeviceActionMapping and DeviceActionMappingPair. ConvertCurrentMapping parks the replacement in
 * newMapping, and AddingNew hands it to the binding source. Edits raise MappingsChanged unless
 * isLoading is set. SaveSettings writes Mappings as SOAP XML under application data, and
 * CheckSettings checks each mapping is complete.
 */
using DevExpress.Accessibility;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using DrabeTia.Client.InputDevice;
using DrabeTia.Client.Resources;
using DrabeTia.Client.Windows.InputDevice;
using DrabeTia.Libraries.Diagnostics;
using Drabetia.Client.Services.InputDevice;
using Drabetia.Dictation.Client.Shared;

namespace DrabeTia.Client.OptionControls
{
	internal partial class DeviceActionMappingControl : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// Set by CreateNewMapping. While it is non-null, AddingNew takes the button name from here
		/// instead of from the focused row's Button cell.
		/// </summary>
		private IDeviceButton button;

		/// <summary>
		/// One-shot handoff from ConvertCurrentMapping to AddingNew. It is cleared as soon as
		/// AddingNew consumes it, so only the one row that is being added picks it up.
		/// </summary>
		private DeviceActionMapping newMapping;

		/// <summary>
		/// Load only checks this for null. If it is unset, no lookup is filled and the grid is
		/// never bound to the binding source.
		/// </summary>
		private DrabeTia.Client.Windows.InputDevice.DeviceManager _deviceManager;

		/// <summary>
		/// While true, OnMappingsChanged raises nothing, so data sources that are swapped in code
		/// don't look like user edits.
		/// </summary>
		private bool isLoading;

		/// <summary>
		/// Holds the five fixed buttons built in Load and is the button lookup's data source.
		/// </summary>
		private List<DeviceButton> buttons;

		public DeviceActionMappingSet Mappings
		{
			get
			{
				// The designer sets this DataSource to a Type, so until a set is assigned the 'as'
				// cast yields null.
				return this.deviceActionMappingBindingSource.DataSource as DeviceActionMappingSet;
			}
			set
			{
				// Replacing the DataSource fires CurrentChanged, which would raise
				// MappingsChanged. The flag is reset in finally even if the assignment throws.
				this.isLoading = true;
				try
				{
					this.deviceActionMappingBindingSource.DataSource = value;
				}
				finally
				{
					this.isLoading = false;
				}
			}
		}

		public event EventHandler MappingsChanged;

		/// <summary>
		/// Write-only. It must be assigned before the control loads, or Load skips all setup.
		/// </summary>
		public DrabeTia.Client.Windows.InputDevice.DeviceManager deviceManager
		{
			set
			{
				this._deviceManager = value;
			}
		}

		public DeviceActionMappingControl()
		{
			this.InitializeComponent();
		}

		private void DeviceActionMappingControl_Load(object sender, EventArgs e)
		{
			// Clears the flag so that edits made after loading raise MappingsChanged.
			this.isLoading = false;
			if (this._deviceManager != null)
			{
				try
				{
					// Each ButtonBehavior value becomes a Text/Value pair, so the grid cell stores
					// the enum while the dropdown shows localized text.
					// GetButtonBehaviorTranslation throws for any value other than the three known
					// ones, which sends this block to its catch and leaves the behaviour lookup
					// unfilled.
					var list = Enum.GetValues(typeof(ButtonBehavior)).Cast<ButtonBehavior>().Select((ButtonBehavior buttonBehavior) => new { Text = this.GetButtonBehaviorTranslation(buttonBehavior), Value = buttonBehavior }).ToList();
					this.repositoryItemLookUpBehavior.DisplayMember = "Text";
					this.repositoryItemLookUpBehavior.ValueMember = "Value";
					this.repositoryItemLookUpBehavior.ShowHeader = false;
					this.repositoryItemLookUpBehavior.ShowFooter = false;
					this.repositoryItemLookUpBehavior.NullText = "";
					this.repositoryItemLookUpBehavior.Columns.Add(new LookUpColumnInfo("Text", "Behaviour", 20, FormatType.None, "", true, HorzAlignment.Default));
					// Setting the row count to the list length lets the dropdown show every entry
					// without scrolling.
					this.repositoryItemLookUpBehavior.DropDownRows = list.Count;
					this.repositoryItemLookUpBehavior.DataSource = list;
				}
				catch (Exception exception)
				{
					Logger.Error("DeviceActionMappingControl.DeviceActionMappingControl_Load failed to load ButtonBehaviorList binding Source", exception);
				}
				// Each lookup is set up in its own try, so a failure in one still lets the later
				// lookups and the grid binding run.
				try
				{
					this.buttons = new List<DeviceButton>();
					DeviceButton deviceButton = new DeviceButton("Play", LangStrings.ActionPlayDisplayName);
					DeviceButton deviceButton2 = new DeviceButton("Stop", LangStrings.ActionStopDisplayName);
					DeviceButton deviceButton3 = new DeviceButton("FastForward", LangStrings.ActionFastForwardDisplayName);
					DeviceButton deviceButton4 = new DeviceButton("Rewind", LangStrings.ButtonRewindDisplayName);
					DeviceButton deviceButton5 = new DeviceButton("Record", LangStrings.ButtonRecordDisplayName);
					this.buttons.Add(deviceButton);
					this.buttons.Add(deviceButton2);
					this.buttons.Add(deviceButton3);
					this.buttons.Add(deviceButton4);
					this.buttons.Add(deviceButton5);
					// ValueMember is Name, so the Button cell stores the string name, such as
					// "Play", while the dropdown shows the localized DisplayName.
					this.repositoryItemLookUpButton.DataSource = this.buttons;
					this.repositoryItemLookUpButton.DropDownRows = this.buttons.Count;
					this.repositoryItemLookUpButton.DisplayMember = "DisplayName";
					this.repositoryItemLookUpButton.ValueMember = "Name";
					this.repositoryItemLookUpButton.ShowHeader = false;
					this.repositoryItemLookUpButton.ShowFooter = false;
					this.repositoryItemLookUpButton.NullText = "";
					this.repositoryItemLookUpButton.Columns.Add(new LookUpColumnInfo("DisplayName", "Button", 20, FormatType.None, "", true, HorzAlignment.Default));
				}
				catch (Exception exception2)
				{
					Logger.Error("DeviceActionMappingControl.DeviceActionMappingControl_Load failed to load ButtonTypeList binding Source", exception2);
				}
				try
				{
					// Value is the Action object itself, so the Action cell holds an Action
					// instance. CellValueChanging and AddingNew cast the cell value to Action and
					// rely on this.
					var list2 = new global::DrabeTia.Client.InputDevice.Action[]
					{
						Actions.NONE,
						Actions.PLAY,
						Actions.PAUSE,
						Actions.RESUME,
						Actions.FASTFORWARD,
						Actions.FASTREWIND,
						Actions.STOP,
						Actions.RECORD
					}.Select((global::DrabeTia.Client.InputDevice.Action action) => new { Text = action.DisplayName, Value = action }).ToList();
					this.repositoryItemLookUpAction.DataSource = list2;
					this.repositoryItemLookUpAction.DisplayMember = "Text";
					this.repositoryItemLookUpAction.ValueMember = "Value";
					this.repositoryItemLookUpAction.ShowHeader = false;
					this.repositoryItemLookUpAction.ShowFooter = false;
					this.repositoryItemLookUpAction.NullText = "";
					this.repositoryItemLookUpAction.Columns.Add(new LookUpColumnInfo("Text", "Action", 20, FormatType.None, "", true, HorzAlignment.Default));
					this.repositoryItemLookUpAction.DropDownRows = list2.Count();
				}
				catch (Exception exception3)
				{
					Logger.Error("DeviceActionMappingControl.DeviceActionMappingControl_Load failed to load actions List binding Source", exception3);
				}
				try
				{
					// A separate copy of the same action list feeds the complementary lookup.
					// Through its data binding, that lookup edits the Complimentary property of
					// the pair binding source's current item.
					var list3 = new global::DrabeTia.Client.InputDevice.Action[]
					{
						Actions.NONE,
						Actions.PLAY,
						Actions.PAUSE,
						Actions.RESUME,
						Actions.FASTFORWARD,
						Actions.FASTREWIND,
						Actions.STOP,
						Actions.RECORD
					}.Select((global::DrabeTia.Client.InputDevice.Action action) => new { Text = action.DisplayName, Value = action }).ToList();
					this.comboComplimentaryAction.Properties.DataSource = list3;
					this.comboComplimentaryAction.Properties.DisplayMember = "Text";
					this.comboComplimentaryAction.Properties.ValueMember = "Value";
					this.comboComplimentaryAction.Properties.ShowHeader = false;
					this.comboComplimentaryAction.Properties.ShowFooter = false;
					this.comboComplimentaryAction.Properties.NullText = "";
					this.comboComplimentaryAction.Properties.Columns.Add(new LookUpColumnInfo("Text", "Action", 20, FormatType.None, "", true, HorzAlignment.Default));
					this.comboComplimentaryAction.Properties.DropDownRows = list3.Count();
				}
				catch (Exception exception4)
				{
					Logger.Error("DeviceActionMappingControl.DeviceActionMappingControl_Load failed to load complimentary Actions List binding Source", exception4);
				}
				try
				{
					// The grid is bound last, after every column editor has its data source, so
					// rows render with their lookups in place.
					this.deviceMappingsGrid.DataSource = this.deviceActionMappingBindingSource;
				}
				catch (Exception exception5)
				{
					Logger.Error("DeviceActionMappingControl.DeviceActionMappingControl_Load failed to load deviceActionMappingBindingSource binding Source", exception5);
				}
			}
		}

		public DeviceActionMappingControl(IContainer container)
		{
			// Registers with the supplied container before building the child controls.
			container.Add(this);
			this.InitializeComponent();
		}

		protected virtual void OnMappingsChanged()
		{
			// Fires only when there are subscribers and no programmatic load is in progress.
			if (this.MappingsChanged != null && !this.isLoading)
			{
				this.MappingsChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Formats the localized text for the row's behaviour with the button name. For example,
		/// Toggle with "Play" yields string.Format(ButtonBehaviorToggle, "Play"). An empty name is
		/// replaced by the Behaviour text in parentheses, and any other behaviour leaves the label
		/// unchanged.
		/// </summary>
		private void UpdateComplimentaryLabel(ButtonBehavior behavior, string szButton)
		{
			string text = szButton;
			if (string.IsNullOrEmpty(szButton))
			{
				text = string.Format("({0})", LangStrings.Behaviour);
			}
			switch (behavior)
			{
				case ButtonBehavior.Trigger:
				{
					string text2 = string.Format(LangStrings.ButtonBehaviorTrigger, text);
					this.labelControl1.Text = text2;
					return;
				}
				case ButtonBehavior.Toggle:
				{
					string text2 = string.Format(LangStrings.ButtonBehaviorToggle, text);
					this.labelControl1.Text = text2;
					return;
				}
				case ButtonBehavior.Momentary:
				{
					string text2 = string.Format(LangStrings.ButtonBehaviorMomentary, text);
					this.labelControl1.Text = text2;
					return;
				}
				default:
					return;
			}
		}

		/// <summary>
		/// Serializes to a temp file first, then renames it to .xml, so an existing XML file is
		/// only replaced once serialization has finished. A SerializationException removes the temp
		/// file, and other I/O exceptions reach the caller.
		/// </summary>
		public void SaveSettings()
		{
			string text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DrabeTia");
			if (!Directory.Exists(text))
			{
				Directory.CreateDirectory(text);
			}
			string text2 = Path.Combine(text, "DeviceMapping.temp");
			SoapFormatter soapFormatter = new SoapFormatter();
			soapFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
			soapFormatter.TypeFormat = FormatterTypeStyle.XsdString;
			try
			{
				// FileMode.Create truncates any temp file left behind by an earlier attempt.
				FileStream fileStream = new FileStream(text2, FileMode.Create, FileAccess.Write);
				try
				{
					soapFormatter.Serialize(fileStream, this.Mappings);
				}
				finally
				{
					fileStream.Close();
				}
				// File.Move throws if the target already exists, so the old XML file is deleted
				// first.
				if (File.Exists(Path.ChangeExtension(text2, ".xml")))
				{
					File.Delete(Path.ChangeExtension(text2, ".xml"));
				}
				File.Move(text2, Path.ChangeExtension(text2, ".xml"));
				try
				{
					// After a successful save, every *.soap file in the folder is deleted. A
					// failure here is only logged, and the save still counts as done.
					foreach (FileInfo fileInfo in new DirectoryInfo(text).GetFiles("*.soap"))
					{
						fileInfo.Delete();
					}
				}
				catch
				{
					Logger.Error("Failed to delete redundant soap files");
				}
			}
			catch (SerializationException)
			{
				File.Delete(text2);
			}
		}

		/// <summary>
		/// Runs while a cell editor's value changes, before the row is committed. A behaviour
		/// change can replace the whole row object, and the edited value is then written into
		/// whichever object ends up in the row.
		/// </summary>
		private void gvDeviceMappings_CellValueChanging(object sender, CellValueChangedEventArgs e)
		{
			GridView gridView = sender as GridView;
			DeviceActionMapping deviceActionMapping = gridView.GetRow(e.RowHandle) as DeviceActionMapping;
			// Rows that are not mappings are ignored, except the new-item row, which has no object
			// yet.
			if (deviceActionMapping == null && !gridView.IsNewItemRow(e.RowHandle))
			{
				return;
			}
			if (e.Column == this.colBehavior)
			{
				ButtonBehavior buttonBehavior = (ButtonBehavior)e.Value;
				if (buttonBehavior == ButtonBehavior.Trigger)
				{
					// Choosing Trigger turns a pair, or the not-yet-created new row, into a plain
					// mapping through the copy constructor. A row that is already a plain mapping
					// is left alone.
					if (deviceActionMapping == null || deviceActionMapping is DeviceActionMappingPair)
					{
						deviceActionMapping = new DeviceActionMapping((DeviceActionMapping)(deviceActionMapping as DeviceActionMappingPair));
						this.ConvertCurrentMapping(gridView, deviceActionMapping, e.RowHandle);
					}
				}
				else if (buttonBehavior != ButtonBehavior.Trigger && (deviceActionMapping == null || deviceActionMapping is DeviceActionMapping))
				{
					// A pair is itself a DeviceActionMapping, because it is assigned to this
					// variable. So this branch rebuilds any row choosing Toggle or Momentary as a
					// new pair, including a pair that only switches between those two.
					deviceActionMapping = new DeviceActionMappingPair(deviceActionMapping);
					if (deviceActionMapping != null)
					{
						deviceActionMapping.Behavior = buttonBehavior;
					}
					DeviceActionMappingPair deviceActionMappingPair = deviceActionMapping as DeviceActionMappingPair;
					if (deviceActionMappingPair != null && deviceActionMappingPair.Complimentary == null)
					{
						// A new pair without a complementary action takes whatever is currently
						// selected in the side panel's combo.
						deviceActionMappingPair.Complimentary = (this.comboComplimentaryAction.EditValue as global::DrabeTia.Client.InputDevice.Action);
					}
					this.ConvertCurrentMapping(gridView, deviceActionMapping, e.RowHandle);
				}
			}
			else if (e.Column == this.colAction && deviceActionMapping != null)
			{
				// For a non-Trigger row, choosing an action that defines a ComplimentaryAction
				// copies it into the pair. The pair binding is then reset so the side combo shows
				// it at once.
				global::DrabeTia.Client.InputDevice.Action action = (global::DrabeTia.Client.InputDevice.Action)e.Value;
				if (deviceActionMapping.Behavior != ButtonBehavior.Trigger)
				{
					DeviceActionMappingPair deviceActionMappingPair2 = deviceActionMapping as DeviceActionMappingPair;
					if (action.ComplimentaryAction != null)
					{
						deviceActionMappingPair2.Complimentary = action.ComplimentaryAction;
						this.deviceActionMappingPairBindingSource.ResetCurrentItem();
					}
				}
			}
			// After a conversion, this writes the new value into the replacement row object, not
			// the old one.
			this.gvDeviceMappings.SetRowCellValue(e.RowHandle, e.Column, e.Value);
		}

		/// <summary>
		/// Reverses GetButtonBehaviorTranslation by comparing against the same three localized
		/// strings. Any other text throws.
		/// </summary>
		private ButtonBehavior GetButtonBehavior(string value)
		{
			if (value == LangStrings.ButtonBehaviorTrigger)
			{
				return ButtonBehavior.Trigger;
			}
			if (value == LangStrings.ButtonBehaviorToggle)
			{
				return ButtonBehavior.Toggle;
			}
			if (value == LangStrings.ButtonBehaviorMomentary)
			{
				return ButtonBehavior.Momentary;
			}
			throw new ArgumentOutOfRangeException("{0} is an invalid Button Behaviour value", value);
		}

		/// <summary>
		/// Cancels the pending row edit, then inserts oRow in its place. For the new-item row (a
		/// negative handle), AddNewRow raises AddingNew, which returns the object parked in
		/// newMapping.
		/// </summary>
		private void ConvertCurrentMapping(GridView view, DeviceActionMapping oRow, int rowHandle)
		{
			this.newMapping = oRow;
			view.CancelUpdateCurrentRow();
			if (rowHandle < 0)
			{
				view.AddNewRow();
			}
			else
			{
				// Uses the row handle as a list index. This relies on row order matching the list,
				// and the view has sorting and filtering turned off.
				this.deviceActionMappingBindingSource[rowHandle] = oRow;
			}
			DeviceActionMappingPair deviceActionMappingPair = oRow as DeviceActionMappingPair;
			// The assignment inside the condition enables the side panel only for pairs. For a
			// plain mapping, the pair binding source keeps its previous DataSource.
			if ((this.groupControl1.Enabled = (deviceActionMappingPair != null)))
			{
				this.deviceActionMappingPairBindingSource.DataSource = deviceActionMappingPair;
			}
		}

		private string GetButtonNameTranslation(string name)
		{
			// Builds a resource key such as "ButtonPlayDisplayName" from "Play". The result is
			// null when that key is absent.
			return LangStrings.ResourceManager.GetString("Button" + name + "DisplayName");
		}

		private string GetButtonBehaviorTranslation(ButtonBehavior behavior)
		{
			switch (behavior)
			{
				case ButtonBehavior.Trigger:
					return LangStrings.ButtonBehaviorTrigger;
				case ButtonBehavior.Toggle:
					return LangStrings.ButtonBehaviorToggle;
				case ButtonBehavior.Momentary:
					return LangStrings.ButtonBehaviorMomentary;
				default:
					// Only the three named behaviours have text, and any other enum value throws.
					throw new ArgumentOutOfRangeException($"{(int)behavior} is an invalid ButtonBehavior Enum value");
			}
		}

		/// <summary>
		/// Supplies the object for each new grid row. A parked newMapping always wins. Otherwise
		/// the row is built from the editor's current value and the focused row's cells.
		/// </summary>
		private void deviceActionMappingBindingSource_AddingNew(object sender, AddingNewEventArgs e)
		{
			if (this.newMapping != null)
			{
				e.NewObject = this.newMapping;
				this.newMapping = null;
				return;
			}
			GridView gridView = this.gvDeviceMappings;
			ButtonBehavior buttonBehavior = ButtonBehavior.Trigger;
			string text = null;
			global::DrabeTia.Client.InputDevice.Action action = null;
			// Behaviour comes from the open editor if it holds a ButtonBehavior, otherwise from
			// the focused row, and otherwise stays at Trigger.
			if (this.gvDeviceMappings.EditingValue is ButtonBehavior)
			{
				buttonBehavior = (ButtonBehavior)this.gvDeviceMappings.EditingValue;
			}
			else if (gridView.GetRowCellValue(gridView.FocusedRowHandle, this.colBehavior) != null)
			{
				buttonBehavior = (ButtonBehavior)gridView.GetRowCellValue(gridView.FocusedRowHandle, this.colBehavior);
			}
			if (this.button != null)
			{
				text = this.button.Name;
			}
			else
			{
				text = (string)gridView.GetRowCellValue(gridView.FocusedRowHandle, this.colButton);
			}
			action = (global::DrabeTia.Client.InputDevice.Action)gridView.GetRowCellValue(gridView.FocusedRowHandle, this.colAction);
			// Toggle and Momentary get a pair whose complementary action comes from the chosen
			// action, or is null if no action is chosen. Every other case becomes a Trigger
			// mapping.
			if (buttonBehavior == ButtonBehavior.Momentary || buttonBehavior == ButtonBehavior.Toggle)
			{
				global::DrabeTia.Client.InputDevice.Action complimentary = null;
				if (action != null)
				{
					complimentary = action.ComplimentaryAction;
				}
				e.NewObject = new DeviceActionMappingPair(action, complimentary, text, buttonBehavior);
				return;
			}
			e.NewObject = new DeviceActionMapping(action, text, ButtonBehavior.Trigger);
		}

		private void gvDeviceMappings_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			// Any empty cell, in any column, shows the default text in parentheses.
			if (e.Value == null)
			{
				e.DisplayText = string.Format("({0})", LangStrings.DeviceMappingCustomColumnDefault);
				return;
			}
			if (e.Column == this.colBehavior)
			{
				if (e.Value is ButtonBehavior)
				{
					switch ((ButtonBehavior)e.Value)
					{
						case ButtonBehavior.Trigger:
							e.DisplayText = LangStrings.ButtonBehaviorTrigger;
							return;
						case ButtonBehavior.Toggle:
							e.DisplayText = LangStrings.ButtonBehaviorToggle;
							return;
						case ButtonBehavior.Momentary:
							e.DisplayText = LangStrings.ButtonBehaviorMomentary;
							return;
					}
				}
				return;
			}
			// Non-null cells in the Button column keep the lookup's own display text.
			if (e.Column == this.colAction)
			{
				e.DisplayText = (e.Value as global::DrabeTia.Client.InputDevice.Action).DisplayName;
			}
		}

		/// <summary>
		/// Refreshes the side label, then commits the row. Committing raises RowUpdated, which
		/// reports MappingsChanged.
		/// </summary>
		private void gvDeviceMappings_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			GridView gridView = sender as GridView;
			DeviceActionMapping deviceActionMapping = gridView.GetRow(e.RowHandle) as DeviceActionMapping;
			if (deviceActionMapping != null)
			{
				this.UpdateComplimentaryLabel(deviceActionMapping.Behavior, deviceActionMapping.Button);
			}
			this.gvDeviceMappings.UpdateCurrentRow();
		}

		/// <summary>
		/// Shared by the behaviour combo and the complementary lookup. Strings are shown unchanged,
		/// and actions show their DisplayName.
		/// </summary>
		private void DropDown_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
		{
			if (e.Value is ButtonBehavior)
			{
				switch ((ButtonBehavior)e.Value)
				{
					case ButtonBehavior.Trigger:
						e.DisplayText = LangStrings.ButtonBehaviorTrigger;
						return;
					case ButtonBehavior.Toggle:
						e.DisplayText = LangStrings.ButtonBehaviorToggle;
						return;
					case ButtonBehavior.Momentary:
						e.DisplayText = LangStrings.ButtonBehaviorMomentary;
						return;
				}
				return;
			}
			if (e.Value is string)
			{
				e.DisplayText = (string)e.Value;
				return;
			}
			if (e.Value is global::DrabeTia.Client.InputDevice.Action)
			{
				global::DrabeTia.Client.InputDevice.Action action = e.Value as global::DrabeTia.Client.InputDevice.Action;
				if (action == null)
				{
					e.DisplayText = string.Format("({0})", LangStrings.DeviceMappingCustomColumnDefault);
					return;
				}
				e.DisplayText = action.DisplayName;
			}
		}

		private void gvDeviceMappings_KeyDown(object sender, KeyEventArgs e)
		{
			GridView gridView = (GridView)sender;
			Keys keyCode = e.KeyCode;
			// Delete removes the focused row after a Yes confirmation. Every other key except Tab
			// is ignored.
			if (keyCode != Keys.Tab)
			{
				if (keyCode != Keys.Delete)
				{
					return;
				}
				if (MessageBox.Show(LangStrings.DeviceMappingConfirmDeleteSelectedMappings, LangStrings.Confirmation, MessageBoxButtons.YesNo) != DialogResult.Yes)
				{
					return;
				}
				gridView.DeleteRow(gridView.FocusedRowHandle);
				return;
			}
			else
			{
				// Closes the editor so the current value is committed before focus moves. Ctrl+Tab
				// is then left to default handling.
				gridView.CloseEditor();
				if (e.Control)
				{
					return;
				}
				if (gridView.FocusedRowHandle != -2147483646 && !e.Handled && gridView.FocusedColumn != null)
				{
					int focusedRowHandle = gridView.FocusedRowHandle;
					// Focus leaves the grid on Tab from the last visible column of the last row or
					// the new-item row, or on Shift+Tab from the first column of the first row.
					if ((e.Modifiers == Keys.None && (gridView.IsLastRow || gridView.IsNewItemRow(focusedRowHandle)) && gridView.FocusedColumn.VisibleIndex == gridView.VisibleColumns.Count - 1) || (e.Modifiers == Keys.Shift && gridView.IsFirstRow && gridView.FocusedColumn.VisibleIndex == 0))
					{
						Control control = gridView.GridControl.Parent;
						// Walks up the parent chain to the form, because SelectNextControl is
						// called on the form.
						while (!(control is System.Windows.Forms.Form))
						{
							control = control.Parent;
						}
						if (gridView.GridControl.TabStop)
						{
							bool flag = e.Modifiers == Keys.None;
							// Forward search starts from the grid. Backward search starts from the
							// container holding this user control (grid, then layout panel, then
							// this control, then its parent), so focus skips the rest of this
							// control.
							Control nextToFocus = flag ? gridView.GridControl : gridView.GridControl.Parent.Parent.Parent;
							control.SelectNextControl(nextToFocus, flag, true, true, false);
						}
						e.Handled = true;
						return;
					}
				}
				return;
			}
		}

		private void gvDeviceMappings_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			GridView gridView = sender as GridView;
			DeviceActionMappingPair deviceActionMappingPair = gridView.GetRow(e.FocusedRowHandle) as DeviceActionMappingPair;
			// The side panel is enabled only when the focused row has a behaviour other than
			// Trigger.
			this.groupControl1.Enabled = (gridView.GetRowCellValue((e.FocusedRowHandle), this.colBehavior) != null && !(((ButtonBehavior)gridView.GetRowCellValue((e.FocusedRowHandle), this.colBehavior)) == ButtonBehavior.Trigger));
			if (deviceActionMappingPair != null)
			{
				// Rebinding the pair source raises CurrentItemChanged, so the flag suppresses
				// MappingsChanged. The early return still runs the finally block.
				this.isLoading = true;
				try
				{
					this.deviceActionMappingPairBindingSource.DataSource = deviceActionMappingPair;
					this.UpdateComplimentaryLabel((ButtonBehavior)gridView.GetRowCellValue((e.FocusedRowHandle), this.colBehavior), (string)gridView.GetRowCellValue((e.FocusedRowHandle), this.colButton));
					return;
				}
				finally
				{
					this.isLoading = false;
				}
			}
			this.isLoading = true;
			try
			{
				// Resetting the DataSource to the type leaves the complementary combo with no item
				// for non-pair rows.
				this.deviceActionMappingPairBindingSource.DataSource = typeof(DeviceActionMappingPair);
			}
			finally
			{
				this.isLoading = false;
			}
		}

		private void deviceActionMappingBindingSource_CurrentChanged(object sender, EventArgs e)
		{
			this.OnMappingsChanged();
		}

		/// <summary>
		/// This handler is shared by both binding sources, so a complementary change also reports
		/// MappingsChanged.
		/// </summary>
		private void deviceActionMappingBindingSource_CurrentItemChanged(object sender, EventArgs e)
		{
			this.OnMappingsChanged();
		}

		private void comboComplimentaryAction_SelectedValueChanged(object sender, EventArgs e)
		{
			this.OnMappingsChanged();
		}

		private void gvDeviceMappings_RowUpdated(object sender, RowObjectEventArgs e)
		{
			this.OnMappingsChanged();
		}

		/// <summary>
		/// Mirrors the panel handling in ConvertCurrentMapping for a row that the grid has just
		/// created.
		/// </summary>
		private void gvDeviceMappings_InitNewRow(object sender, InitNewRowEventArgs e)
		{
			GridView gridView = sender as GridView;
			DeviceActionMappingPair deviceActionMappingPair = gridView.GetRow(e.RowHandle) as DeviceActionMappingPair;
			if ((this.groupControl1.Enabled = (deviceActionMappingPair != null)))
			{
				this.deviceActionMappingPairBindingSource.DataSource = deviceActionMappingPair;
			}
		}

		/// <summary>
		/// A null button is ignored. Otherwise the button is remembered for AddingNew, a row is
		/// added, and focus moves to the binding source's last item, where the new row is expected
		/// to be.
		/// </summary>
		public void CreateNewMapping(IDeviceButton button)
		{
			if (button != null)
			{
				this.button = button;
				this.gvDeviceMappings.BeginDataUpdate();
				this.gvDeviceMappings.AddNewRow();
				this.gvDeviceMappings.EndDataUpdate();
				this.gvDeviceMappings.FocusedRowHandle = this.gvDeviceMappings.GetRowHandle(this.deviceActionMappingBindingSource.Count - 1);
			}
		}

		/// <summary>
		/// Returns false at the first mapping with no action or no button, or at a non-Trigger pair
		/// with no complementary action. An empty set returns true.
		/// </summary>
		public bool CheckSettings()
		{
			foreach (DeviceActionMapping current in (List<DeviceActionMapping>)this.Mappings)
			{
				if (current.Action == null)
				{
					return false;
				}
				if (current.Button == null)
				{
					return false;
				}
				if (string.IsNullOrEmpty(current.Behavior.ToString()))
				{
					return false;
				}
				if (current.Behavior != ButtonBehavior.Trigger && ((DeviceActionMappingPair)current).Complimentary == null)
				{
					return false;
				}
			}
			return true;
		}
	}
}
