/*
 * Lists users, sends the typed message to the chosen user's computer through a Chat object, and
 * keeps a read-only history of messages sent and received. Received messages come in through the
 * Chat's event and are marshalled onto the window's thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrabeTia.Client.Resources;

namespace DrabeTia.Client.Chat
{
    /// <summary>
    /// The chat window, in its plainest form: the logged-on typists to chat with, the messages sent
    /// and received, the message to send to the typist chosen and its Send button.
    /// </summary>
    public class FormChat : XtraForm
    {
        private readonly ListBox listUsers = new ListBox { Name = "listUsers", Dock = DockStyle.Left, Width = 160 };
        private readonly TextBox textHistory = new TextBox { Name = "textHistory", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly TextBox textMessage = new TextBox { Name = "textMessage", Dock = DockStyle.Fill };
        private readonly Button buttonSend = new Button { Name = "buttonSend", Text = "Send", Dock = DockStyle.Right };
        /// <summary>
        /// Maps each user name to the computer a message goes to; listUsers shows the keys.
        /// </summary>
        private SortedList<string, string> users = new SortedList<string, string>();
        private Chat chat;
        private string userName;

        public FormChat()
        {
            Text = "Chat";
            ClientSize = new System.Drawing.Size(480, 320);
            var panelSend = new Panel { Dock = DockStyle.Bottom, Height = buttonSend.Height };
            panelSend.Controls.Add(textMessage);
            panelSend.Controls.Add(buttonSend);
            // Controls added last dock first, so panelSend takes the bottom edge, listUsers the
            // left, and textHistory fills the rest; inside the panel, the button docks right
            // before the message box fills what remains.
            Controls.Add(textHistory);
            Controls.Add(listUsers);
            Controls.Add(panelSend);
            // Enter in the message box clicks Send.
            AcceptButton = buttonSend;
            buttonSend.Click += buttonSend_Click;
        }

        public string SkinName { get; set; }

        /// <summary>The logged-on typists: name, computer.</summary>
        public SortedList<string, string> Users
        {
            get { return users; }
            set
            {
                // The selection is captured before DataSource is replaced, and restored only if
                // that name is still in the new list.
                var selected = listUsers.SelectedItem;
                users = value ?? new SortedList<string, string>();
                // The list gets a copy of the keys, so later changes to the SortedList show only
                // when Users is set again.
                listUsers.DataSource = new List<string>(users.Keys);
                if (selected != null && users.ContainsKey((string)selected))
                {
                    listUsers.SelectedItem = selected;
                }
            }
        }

        /// <summary>Set when the chat closes for good; until then closing only hides the window.</summary>
        public bool Shutdown { get; set; }

        /// <summary>
        /// Must run before Send is clicked, since chat and userName stay null until then.
        /// </summary>
        public void Initialize(SortedList<string, string> usersList, string skinName, string userName, Chat chat)
        {
            SkinName = skinName;
            Users = usersList;
            Text = "Chat - " + userName;
            this.userName = userName;
            this.chat = chat;
            // Messages arrive on the chat service's threads: the window's handle is made now, on
            // its own thread, to take them there.
            CreateHandle();
            chat.MessageReceived += chat_MessageReceived;
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            var sendTo = listUsers.SelectedItem as string;
            // With no recipient chosen or an empty message, nothing is sent or logged.
            if (sendTo == null || textMessage.Text.Length == 0)
            {
                return;
            }
            var line = LangStrings.ChatHistoryMessageFormat(DateTime.Now.ToLongTimeString(), sendTo, textMessage.Text);
            // On success the message box is cleared; on failure its text stays for another try and
            // the history line gets the error text.
            if (chat.SendMessage(textMessage.Text, userName, users[sendTo]))
            {
                textMessage.Clear();
            }
            else
            {
                line += " " + LangStrings.ChatErrorSendingMessage;
            }
            textHistory.AppendText(line + Environment.NewLine);
        }

        private void chat_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            // BeginInvoke queues the update on the window's thread without waiting, so the chat
            // thread is not held up; Show brings back a hidden window.
            BeginInvoke(new Action(() =>
            {
                textHistory.AppendText(LangStrings.ChatHistoryMessageSendFormat(DateTime.Now.ToLongTimeString(), e.UserName, e.Message) + Environment.NewLine);
                // A reply goes to the sender.
                if (users.ContainsKey(e.UserName))
                {
                    listUsers.SelectedItem = e.UserName;
                }
                Show();
            }));
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a user close is cancelled and turned into Hide; closes for other reasons, such
            // as the application exiting, go ahead.
            if (!Shutdown && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
