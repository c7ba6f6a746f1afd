using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrabeTia.Client.Chat
{
    /// <summary>
    /// The chat window, in its plainest form: the logged-on typists to chat with. Its message work
    /// belongs to the chat work.
    /// </summary>
    public class FormChat : XtraForm
    {
        private readonly ListBox listUsers = new ListBox { Dock = DockStyle.Fill };
        private SortedList<string, string> users = new SortedList<string, string>();

        public FormChat()
        {
            Text = "Chat";
            Controls.Add(listUsers);
        }

        public string SkinName { get; set; }

        /// <summary>The logged-on typists: name, computer.</summary>
        public SortedList<string, string> Users
        {
            get { return users; }
            set
            {
                users = value ?? new SortedList<string, string>();
                listUsers.DataSource = new List<string>(users.Keys);
            }
        }

        /// <summary>Set when the chat closes for good; until then closing only hides the window.</summary>
        public bool Shutdown { get; set; }

        public void Initialize(SortedList<string, string> usersList, string skinName, string userName, Chat chat)
        {
            SkinName = skinName;
            Users = usersList;
            Text = "Chat - " + userName;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!Shutdown && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
