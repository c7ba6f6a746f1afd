/*
 * Builds the allocation dialog in code and fills it from the lookup tables. The constructor works
 * out once which groups the user may use and lists them. Each change of group runs ListTypists,
 * which rebuilds the typist list from GroupHelper's memberships and the TRANS table. Choice pairs
 * each list entry's id with the text shown, and the OK click copies the chosen ids into the two
 * result properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Client.HelperMethods;
using DrabeTia.Client.Resources;

namespace DrabeTia.Client.Modules.AllocateToTypist.Views
{
    /// <summary>
    /// Asks which typist group and which typist the selected jobs go to: the typist groups the
    /// user may allocate within (all of them for a full manager or with advanced allocation, else
    /// the user's own) and the typists of the group chosen (of all those groups while none is).
    /// OK leaves the choice in TypistToAllocateTo and GroupToAllocateTo (null where none was
    /// chosen); Cancel leaves both null.
    /// </summary>
    public class AllocateToTypistForm : XtraForm
    {
        private readonly GroupHelper groupHelper;
        private readonly DataSet dsLocalLookupData;
        private readonly ComboBox comboGroup = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList, Name = "comboGroup" };
        private readonly ComboBox comboTypist = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList, Name = "comboTypist" };
        private readonly List<int> groups;

        public AllocateToTypistForm(GroupHelper groupHelper, DataSet dsLocalLookupData, TypistSettings clsTypistSettings)
        {
            this.groupHelper = groupHelper;
            this.dsLocalLookupData = dsLocalLookupData;
            Text = "Allocate";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(300, 120);
            var buttonOk = new Button { Text = "OK", Dock = DockStyle.Right, DialogResult = DialogResult.OK };
            var buttonCancel = new Button { Text = "Cancel", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            buttons.Controls.Add(buttonOk);
            buttons.Controls.Add(buttonCancel);
            Controls.Add(buttons);
            // Top-docked controls are added in reverse of their screen order, because WinForms
            // docks the last-added control first; so the group label ends up at the very top.
            Controls.Add(comboTypist);
            Controls.Add(new Label { Dock = DockStyle.Top, Text = LangStrings.Typist, Height = 18 });
            Controls.Add(comboGroup);
            Controls.Add(new Label { Dock = DockStyle.Top, Text = LangStrings.TypistGroup, Height = 18 });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;

            // A full manager, or a user with advanced allocation, sees every TRANGRP row; anyone
            // else sees only groups that GroupHelper reports them a member of.
            bool allGroups = clsTypistSettings.AllowedToManage == (int)Constants.AllowedToManage.FullManager || clsTypistSettings.AllowedAdvancedAllocation;
            // Kept in a field because ListTypists reuses it: with no group chosen, typists are
            // drawn from every group in this list.
            groups = dsLocalLookupData.Tables["TRANGRP"].Rows.Cast<DataRow>()
                .Select(row => Convert.ToInt32(row["TG_ID"]))
                .Where(group => allGroups || groupHelper.IsInGroup(clsTypistSettings.UserId, group))
                .ToList();
            comboGroup.Items.Add(new Choice(null, LangStrings.None));
            foreach (var group in groups)
            {
                // The id came from this same table, so the Select finds at least one row and [0]
                // exists.
                comboGroup.Items.Add(new Choice(group, Convert.ToString(dsLocalLookupData.Tables["TRANGRP"].Select("TG_ID = " + group)[0]["TG_DESC"])));
            }
            // The handler is attached before SelectedIndex is set, so moving from -1 to 0 fires it
            // and fills the typist list for the first time.
            comboGroup.SelectedIndexChanged += (sender, e) => ListTypists();
            comboGroup.SelectedIndex = 0;
            // The Click handlers run before the OK DialogResult closes the form, and Enter reaches
            // here through AcceptButton. Cancel never runs this code, so both results stay null.
            buttonOk.Click += (sender, e) =>
            {
                GroupToAllocateTo = ((Choice)comboGroup.SelectedItem).Id;
                TypistToAllocateTo = ((Choice)comboTypist.SelectedItem).Id;
            };
        }

        /// <summary>The typist chosen, or null.</summary>
        public int? TypistToAllocateTo { get; private set; }

        /// <summary>The typist group chosen, or null.</summary>
        public int? GroupToAllocateTo { get; private set; }

        private void ListTypists()
        {
            var group = ((Choice)comboGroup.SelectedItem).Id;
            // With the None group chosen and groups {2, 5}, a typist in both groups is added
            // twice, but the HashSet keeps them only once.
            var typists = new HashSet<int>(groupHelper.GetGroups()
                .Where(member => group == null ? groups.Contains(member.GroupId) : member.GroupId == group)
                .Select(member => member.TypistId));
            comboTypist.Items.Clear();
            comboTypist.Items.Add(new Choice(null, LangStrings.None));
            // An empty filter returns every typist row, sorted by T_NAME, so the list comes out
            // alphabetical; only members of the chosen groups are kept.
            foreach (DataRow typist in dsLocalLookupData.Tables["TRANS"].Select(string.Empty, "T_NAME"))
            {
                if (typists.Contains(Convert.ToInt32(typist["T_ID"])))
                {
                    comboTypist.Items.Add(new Choice(Convert.ToInt32(typist["T_ID"]), Convert.ToString(typist["T_NAME"])));
                }
            }
            // Each change of group resets the typist to None, so a typist from the previous group
            // can't carry over.
            comboTypist.SelectedIndex = 0;
        }

        /// <summary>An entry of the lists: an id (null for none) and the name shown.</summary>
        private class Choice
        {
            public Choice(int? id, string name)
            {
                Id = id;
                Name = name;
            }

            public int? Id { get; private set; }

            public string Name { get; private set; }

            /// <summary>
            /// ComboBox shows an item's ToString, so this supplies the visible text.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }
    }
}
