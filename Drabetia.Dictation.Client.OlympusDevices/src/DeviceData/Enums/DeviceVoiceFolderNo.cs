using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    /// <summary>
    /// NoSpecify is 0xFFFF, well outside the folder range. Folders A to G are 1 to 7, and
    /// FolderEndNo equals FolderG, so a valid folder satisfies FolderA &lt;= no &lt;= FolderEndNo.
    /// </summary>
    [ComVisible(true)]
	[Guid("ADF03540-DAFD-4340-92E9-BE78AFCFF45B")]
    public enum DeviceVoiceFolderNo
    {
        /// <summary>
        /// No specify the folder
        /// </summary>
        NoSpecify = 0xFFFF,
        /// <summary>
        ///"A" folder
        /// </summary>
        FolderA = 1,
        /// <summary>
        /// "B" folder
        /// </summary>
        FolderB = 2,
        /// <summary>
        /// "C" folder
        /// </summary>
        FolderC = 3,
        /// <summary>
        /// "D" folder
        /// </summary>
        FolderD = 4,
        /// <summary>
        /// "E" folder
        /// </summary>
        FolderE = 5,
        /// <summary>
        /// "F" folder
        /// </summary>
        FolderF = 6,
        /// <summary>
        /// "G" folder
        /// </summary>
        FolderG = 7,
        /// <summary>
        /// End foler no
        /// </summary>
        FolderEndNo = 7
    }
}
