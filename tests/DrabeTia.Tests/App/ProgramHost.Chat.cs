using System.Linq;
using System.Windows.Forms;
using DrabeTia.Client.Chat;

namespace DrabeTia.Tests.App
{
    /// <summary>The program's chat window, as the chat tests drive it.</summary>
    public sealed partial class ProgramHost
    {
        /// <summary>The typists the chat window lists, once the chat has started with some.</summary>
        public string[] WaitForChatUsers()
        {
            return WaitFor(() => OnUi(() =>
            {
                var users = Field<Chat>("chat")?.Users;
                return users == null || users.Count == 0 ? null : users.Keys.ToArray();
            }));
        }

        /// <summary>
        /// Opens the chat with the ribbon's Send Message, chooses the typist, types the message and
        /// clicks Send, as the typist does.
        /// </summary>
        public void SendChat(string typist, string message)
        {
            Click("barButtonItemSendMessage");
            OnUi(() =>
            {
                var chatForm = ChatForm();
                ((ListBox)chatForm.Controls.Find("listUsers", true).Single()).SelectedItem = typist;
                chatForm.Controls.Find("textMessage", true).Single().Text = message;
                ((Button)chatForm.Controls.Find("buttonSend", true).Single()).PerformClick();
            });
        }

        /// <summary>The chat window's history once it holds that text and the window shows.</summary>
        public string WaitForChatHistory(string text)
        {
            return WaitFor(() => OnUi(() =>
            {
                var chatForm = ChatForm();
                var history = chatForm.Controls.Find("textHistory", true).Single().Text;
                return chatForm.Visible && history.Contains(text) ? history : null;
            }));
        }

        /// <summary>
        /// Home > Chat Active as the typist sees it (caption, tick) and the chat's status, once the
        /// tick is as given.
        /// </summary>
        public string WaitForChatActive(bool ticked)
        {
            return WaitFor(() => OnUi(() =>
            {
                var item = Field<DevExpress.XtraBars.BarCheckItem>("barCheckItemChatActive");
                return item.Checked == ticked && Field<Chat>("chat") != null ? item.Caption + ": " + item.Checked + " " + Field<Chat>("chat").Status : null;
            }));
        }

        private FormChat ChatForm()
        {
            return Field<FormChat>(typeof(Chat), Field<Chat>("chat"), "formChat");
        }
    }
}
