using System.ServiceModel;

namespace DrabeTia.Client.Chat
{
    /// <summary>
    /// Service contract for sending chat messages.
    /// </summary>
    [ServiceContract()]
    public interface IChatContract
    {
        /// <summary>
        /// Sends a chat message.
        /// </summary>
        /// <param name="message">The message text.</param>
        /// <param name="username">The sending user.</param>
        /// <param name="sendingHost">The sending host.</param>
        [OperationContract(IsOneWay = true)]
        void Message(string message, string username, string sendingHost);
    }
}
