using System;
using System.Threading;
using System.Windows.Forms;

namespace Core.Audio.Controllers
{
    /// <summary>
    /// A thread of its own running a Windows Forms message loop: the audio devices are created
    /// and driven there (they need a message loop for their callbacks and device change
    /// notices). Invoke runs work on it and returns when the work is done.
    /// </summary>
    internal sealed class MessagePumpDispacter : IDisposable
    {
        private readonly Thread _thread;
        private readonly ManualResetEvent _started = new ManualResetEvent(false);
        private Control _control;

        public MessagePumpDispacter()
        {
            _thread = new Thread(Run) { IsBackground = true, Name = "Audio message pump" };
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();
            _started.WaitOne();
        }

        private void Run()
        {
            _control = new Control();
            GC.KeepAlive(_control.Handle);
            _started.Set();
            Application.Run();
        }

        public void Invoke(Action action)
        {
            _control.Invoke(action);
        }

        public void Dispose()
        {
            if (_control == null)
                return;
            _control.Invoke(new Action(() =>
            {
                _control.Dispose();
                Application.ExitThread();
            }));
            _thread.Join();
            _control = null;
        }
    }
}
