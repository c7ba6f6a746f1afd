using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Drabetia.Dictation.Client.Core;
using Drabetia.Dictation.Core;
using Drabetia.Dictation.Data;
using UpgradeHelpers.VB6;

namespace Drabetia.Dictation.Client.Client2
{
    /// <summary>
    /// Enum enumWsiJobUserFieldType
    /// </summary>
    public enum enumWsiJobUserFieldType
    {
        /// <summary>
        /// The wsi user field none
        /// </summary>
        wsiUserFieldNone = 0,
        /// <summary>
        /// The wsi user field numeric
        /// </summary>
        wsiUserFieldNumeric = 1,
        /// <summary>
        /// The wsi user field alpha
        /// </summary>
        wsiUserFieldAlpha = 2,
        /// <summary>
        /// The wsi user field voice
        /// </summary>
        wsiUserFieldVoice = 3
    } 
}
