using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    /// <summary>
    /// Play mode
    /// </summary>
    [ComVisible(true)]
    [Guid("0BF9CD6C-13E0-46C2-BD49-DB7DF3A6BEB3")]
    public enum PlayMode
    {
        /// <summary>
        /// 250 means unsupported. Odd values are the repeat form of the even value just below, e.g.
        /// FolderRepeat 3 = Folder 2 + 1.
        /// </summary>
        UnSupport = 250,

        /// <summary>
        /// Only the file that is designated
        /// </summary>
        File = 0,

        /// <summary>
        /// 1 designation file repetition
        /// </summary>
        FileRepeat = 1,

        /// <summary>
        /// Folder [folder] of designation
        /// </summary>
        Folder = 2,

        /// <summary>
        /// Folder [folder] repetition of designation
        /// </summary>
        FolderRepeat = 3,

        /// <summary>
        /// All folders
        /// </summary>
        All = 4,

        /// <summary>
        /// All folders repetition
        /// </summary>
        AllRepeat = 5
    }
}
