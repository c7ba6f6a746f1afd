/*
 * Holds one script's text, language, event number, timeout and run flag as public fields, starting
 * empty, zero or false.
 */
using System.Windows.Forms;

namespace Drabetia.Dictation.Client.Scripts
{
	public class clsWsiScript
	{

		public string m_strScriptText = string.Empty;
		public int m_lngScriptEventNumber = 0;
		public string m_strScriptLanguage = string.Empty;
		public int m_lngScriptTimeout = 0;
		public bool m_blnRunScript = false;
		public clsWsiScript()
		{
		}
	}
}
