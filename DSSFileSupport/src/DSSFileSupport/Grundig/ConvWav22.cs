/*
 * Declares a P/Invoke binding to ConvWav22.dll with the same signature as the ConvWav11 and
 * ConvWav16 bindings.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace DrabeTia.Client.Import.DSSFileSupport.Grundig
{
	public class ConvWav22
	{
		/// <summary>
		/// Each StringBuilder is marshalled as a null-terminated ANSI string.
		/// </summary>
		[DllImport("ConvWav22.dll", CharSet=CharSet.Ansi)]
		public static extern int _WriteFileEx([MarshalAs(UnmanagedType.LPStr)]StringBuilder pInFile, 
			[MarshalAs(UnmanagedType.LPStr)]StringBuilder pOutFile, 
			[MarshalAs(UnmanagedType.LPStr)]StringBuilder pPassword, 
			[MarshalAs(UnmanagedType.LPStr)]StringBuilder pSepFile, 
			int infomode);	
	}
}
