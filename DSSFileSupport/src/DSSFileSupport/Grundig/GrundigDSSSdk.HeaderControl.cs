using System;

using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Import.DSSFileSupport.Grundig
{
	public partial class GrundigDSSSdk
	{
		/// <summary>
		/// Creates the header control and hooks its error event; false when the control cannot be
		/// created.
		/// </summary>
		private bool createHeaderSimple()
		{
			if (ctlDssFileHeaderSimple != null)
			{
				return true;
			}
			try
			{
				ctlDssFileHeaderSimple = new DSSHEADERCTRLLib.DssFileHeaderSimple();
				ctlDssFileHeaderSimple.OnError += ctlDssFileHeaderSimple_OnError;
				return true;
			}
			catch (Exception e)
			{
				Logger.Error("Can't create the Grundig DSS header control: " + e.Message, e);
				ctlDssFileHeaderSimple = null;
				return false;
			}
		}

		/// <summary>
		/// Closes and releases the header control, if there is one.
		/// </summary>
		private void CloseHeaderSimple()
		{
			if (ctlDssFileHeaderSimple == null)
			{
				return;
			}
			ctlDssFileHeaderSimple.OnError -= ctlDssFileHeaderSimple_OnError;
			ctlDssFileHeaderSimple.Close();
			ctlDssFileHeaderSimple = null;
		}
	}
}
