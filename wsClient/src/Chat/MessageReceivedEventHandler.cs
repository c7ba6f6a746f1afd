using System;

namespace DrabeTia.Client.Chat
{
    /// <summary>
    /// Delegate for handling received chat messages
    /// </summary>
    /// <param name="sender">Sender of the chat message</param>
    /// <param name="e">Message object from the client</param>
    public delegate void MessageReceivedEventHandler(object sender, MessageReceivedEventArgs e);
}
