/*
 * Declares a P/Invoke binding to ConvWav16.dll, which GrundigDSSSdk.ConvertToWave calls for .ds2
 * files, matched case-insensitively.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace DrabeTia.Client.Import.DSSFileSupport.Grundig
{
	public class ConvWav16
	{
		/// <summary>
		/// The signature matches ConvWav11, so ConvertToWave builds one set of arguments for either
		/// call.
		/// </summary>
		[DllImport("ConvWav16.dll", CharSet=CharSet.Ansi)]
		public static extern int _WriteFileEx([MarshalAs(UnmanagedType.LPStr)]StringBuilder pInFile, 
			[MarshalAs(UnmanagedType.LPStr)]StringBuilder pOutFile, 
			[MarshalAs(UnmanagedType.LPStr)]StringBuilder pPassword, 
			[MarshalAs(UnmanagedType.LPStr)]StringBuilder pSepFile,  
			int infomode);	
	}
}
