using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client
{
    /// <summary>
    /// Follows the terminal (Citrix or remote desktop) session the program runs in: when the
    /// session is disconnected the job's audio and the dictation hardware are let go, and when it
    /// is connected again they are taken up again. The main window hands every message to
    /// <see cref="CheckMessage"/>.
    /// </summary>
    internal class CitrixSession
    {
        private const int WM_WTSSESSION_CHANGE = 0x02B1;
        private const int WTS_CONSOLE_CONNECT = 0x1;
        private const int WTS_CONSOLE_DISCONNECT = 0x2;
        private const int WTS_REMOTE_CONNECT = 0x3;
        private const int WTS_REMOTE_DISCONNECT = 0x4;
        private const int NOTIFY_FOR_THIS_SESSION = 0;

        private readonly FormMain formMain;
        private bool disconnected;

        [DllImport("wtsapi32.dll", SetLastError = true)]
        private static extern bool WTSRegisterSessionNotification(IntPtr hWnd, int dwFlags);

        public CitrixSession(FormMain formMain)
        {
            this.formMain = formMain;
            try
            {
                if (!WTSRegisterSessionNotification(formMain.Handle, NOTIFY_FOR_THIS_SESSION))
                {
                    Logger.Warning("Session change notifications could not be registered, error " + Marshal.GetLastWin32Error());
                }
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                // No terminal services here: no session changes will arrive.
                Logger.Info("No session change notifications: " + ex.Message);
            }
        }

        public void CheckMessage(Message m)
        {
            if (m.Msg != WM_WTSSESSION_CHANGE) return;
            switch (m.WParam.ToInt32())
            {
                case WTS_CONSOLE_DISCONNECT:
                case WTS_REMOTE_DISCONNECT:
                    if (disconnected) return;
                    disconnected = true;
                    Logger.Info("Session disconnected: releasing the audio and the hardware");
                    formMain.StopPlayingJob();
                    formMain.CloseHardwareEvents();
                    break;
                case WTS_CONSOLE_CONNECT:
                case WTS_REMOTE_CONNECT:
                    if (!disconnected) return;
                    disconnected = false;
                    Logger.Info("Session connected again: taking up the audio and the hardware");
                    formMain.CreateHardwareEvents();
                    break;
            }
        }
    }
}
