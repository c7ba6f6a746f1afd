/*
 * Event data for an audio wind request, carrying a single Forward flag set by the constructor and
 * writable afterwards.
 */
using System;
using DrabeTia.Libraries.Diagnostics;
using Drabetia.Dictation.Client.Client2;
using DevExpress.XtraEditors;
using Drabetia.Dictation.Data;
using Drabetia.Dictation.Client.Core;
using System.Windows.Forms;

namespace DrabeTia.Client
{
    public class AudioWindEventArgs : EventArgs
    {
        public AudioWindEventArgs(bool forward)
        {
            this.Forward = forward;
        }
        public bool Forward { get; set; }
    }
}
