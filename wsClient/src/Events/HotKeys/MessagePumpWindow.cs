/*
 * Hosts a native window with an empty caption whose message procedure turns each hot key window
 * message into a HotKeyPressed event. Initialize must create the handle before any message can
 * arrive, and Dispose destroys it.
 */
using System;
using System.Windows.Forms;

namespace DrabeTia.Client.Events.HotKeys
{
	public class MessagePumpWindow : NativeWindow, IDisposable
	{
		const int hotKeyWindowMessage = 0x0312;

		public void Initialize()
		{
			CreateHandle(new CreateParams { Caption = string.Empty });
		}

		public event EventHandler<HotKeyReceivedEventArgs> HotKeyPressed;

		protected override void WndProc(ref Message message)
		{
			// Default handling runs for every message before the hot key filter.
			base.WndProc(ref message);

			if(message.Msg != hotKeyWindowMessage) return;

			//LP in windows inputhandling parlance
			HotKeyBinding hotKeyBinding = new HotKeyBinding((int)message.LParam);

			// Handlers receive a null sender and a HotKeyBinding built from the full LParam value.
			if(HotKeyPressed != null) HotKeyPressed(null, new HotKeyReceivedEventArgs(hotKeyBinding));
		}

#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
		}

		void Dispose(bool disposing)
		{
			if(!disposing) return;

			DestroyHandle();
		}

#endregion
	}
}
