/*
 * Declares a P/Invoke binding to ConvWav11.dll, which GrundigDSSSdk.ConvertToWave calls for files
 * without a .ds2 extension.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace DrabeTia.Client.Import.DSSFileSupport.Grundig
{
	public class ConvWav11
	{
		/// <summary>
		/// Strings marshal as ANSI; ConvertToWave passes infomode 0 and counts a return of 0 as
		/// success.
		/// </summary>
		[DllImport("ConvWav11.dll", CharSet=CharSet.Ansi)]
		public static extern int _WriteFileEx([MarshalAs(UnmanagedType.LPStr)]StringBuilder pInFile, 
			[MarshalAs(UnmanagedType.LPStr)]StringBuilder pOutFile, 
			[MarshalAs(UnmanagedType.LPStr)]StringBuilder pPassword, 
			[MarshalAs(UnmanagedType.LPStr)]StringBuilder pSepFile,  
			int infomode);	
	}
}
