using System;
using System.Threading;
using System.Windows.Forms;

namespace Core.Audio.Controllers
{
    /// <summary>
    /// Runs work inside a Windows Forms message loop: the audio devices are created and driven
    /// there (they need a message loop for their callbacks and device change notices). The loop is
    /// one background thread shared by every dispatcher of the process, started by the first one;
    /// Invoke runs work on it and returns when the work is done.
    /// </summary>
    internal sealed class MessagePumpDispacter : IDisposable
    {
        private static readonly Lazy<Control> Loop = new Lazy<Control>(StartLoop, LazyThreadSafetyMode.ExecutionAndPublication);
        private bool _disposed;

        private static Control StartLoop()
        {
            Control control = null;
            var started = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                control = new Control();
                GC.KeepAlive(control.Handle);
                started.Set();
                Application.Run();
            }) { IsBackground = true, Name = "Audio message pump" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            started.WaitOne();
            return control;
        }

        public void Invoke(Action action)
        {
            if (_disposed)
                throw new ObjectDisposedException(GetType().Name);
            Loop.Value.Invoke(action);
        }

        public void Dispose()
        {
            _disposed = true;
        }
    }
}
