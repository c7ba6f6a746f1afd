/*
 * Checks a hot key input control's binding for a DevExpress validation provider. Any other control
 * and an unassigned binding pass. Otherwise the control's own Validate result decides between
 * success and an error text from resources.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DrabeTia.Client.Properties;

namespace DrabeTia.Client.Events.HotKeys
{
	public class HotKeyValidationRule : ValidationRule
	{
		readonly HotKeyInputControl[] controls;

		public HotKeyValidationRule(params HotKeyInputControl[] controls)
		{
			this.controls = controls;
		}

		public override bool Validate(Control control, object value)
		{
			HotKeyInputControl hotKeyInputControl = control as HotKeyInputControl;

			if(hotKeyInputControl == null) return true;

			//Don't care if no longer assigned as command is disabled
			if(hotKeyInputControl.HotKey.Equals(HotKeyBinding.None)) return true;
			
			switch(hotKeyInputControl.Validate(hotKeyInputControl.HotKey))
			{
				case HotKeyValidity.Invalid:
					ErrorText = Properties.Resources.HotKeyValidationInvalid;
					return false;
				
				case HotKeyValidity.Valid:
				// Owned by this application passes like Valid unless another control from the
				// constructor's set holds an equal binding; the control being checked is skipped
				// by Equals.
				case HotKeyValidity.RegisteredInThisApplication:

					//Another control already holding the same hot key is a clash
					if(controls.Any(inputControl => !inputControl.Equals(hotKeyInputControl) && inputControl.HotKey.Equals(hotKeyInputControl.HotKey)))
					{
						ErrorText = Properties.Resources.HotKeyValidationClashes;
						return false;
					}
					return true;

				case HotKeyValidity.RegisteredInAnotherApplication:
					ErrorText = Properties.Resources.HotKeyValidationAlreadyRegistered;
					return false;

				case HotKeyValidity.InvalidCombination:
					ErrorText = Properties.Resources.HotKeyValidationInvalidCombination;
					return false;

				default:
					// Reached only for a HotKeyValidity value not handled above.
					throw new ArgumentOutOfRangeException();
			}
		}
	}
}
