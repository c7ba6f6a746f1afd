// Stand-in for the VB6 upgrade helper library: the base of upgraded ActiveX classes
// (UpgradeHelpers.VB6.Activex), the list box extender of upgraded forms (UpgradeHelpers.VB6.Gui)
// and the stdole constants (UpgradeStubs).
using System.ComponentModel;
using System.Windows.Forms;

namespace UpgradeHelpers.VB6.Activex
{
	/// <summary>
	/// Base class of classes that were ActiveX components in VB6.
	/// </summary>
	public class ComponentClassHelper
	{
	}
}

namespace UpgradeHelpers.VB6.Gui
{
	/// <summary>
	/// Designer extender that sets the selection mode of the form's list boxes.
	/// </summary>
	public class ListBoxHelper : Component
	{
		public void SetSelectionMode(ListBox listBox, SelectionMode mode)
		{
			listBox.SelectionMode = mode;
		}
	}
}

namespace UpgradeStubs
{
	/// <summary>
	/// stdole's LoadPictureConstants; Default is 0.
	/// </summary>
	public static class stdole_LoadPictureConstants
	{
		public static int getDefault()
		{
			return 0;
		}
	}
}
