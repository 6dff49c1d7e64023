/*
 * Handles editing of group and multigroup records, the search box, and the shared menu and toolbar
 * commands of the user registry form. A group or multigroup save rebuilds a record object from the
 * detail fields and asks the server for its stored copy to compare timestamps. It then sends a
 * save or create message through a new NnmTrans and updates the grid, buttons and field snapshot
 * only when the reply is an NnmAck. A search builds a DataView RowFilter over several columns from
 * the lowercased, escaped text, and pending unsaved edits must be discarded before a search or a
 * new multigroup goes ahead. The disableSearch flag lets the find dialogs set the search text
 * without the TextChanged handler running its own search, while the field change handlers all call
 * the Check*Dirty methods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Text;

using NnmMessaging;
using NnmMessaging.Util;
using NnmMessaging.Connections;
using SollaTra.Find;

namespace SollaTra.UserReg
{
    public partial class UserRegForm: Form, IForceClose
    {
        /// <summary>
        /// Saves a group that already exists. It rebuilds the model from the fields and warns if
        /// the server copy has a newer timestamp, then sends NnmSaveGroup and waits for the reply.
        /// Only an NnmAck changes local state. A Nak only reports the failure, and any other reply,
        /// including none, offers a retry.
        /// </summary>
        private void SaveExistGroup()
        {
            UpdateGroupModel();
            // The server is queried before any prompt, so the overwrite question appears only when
            // the stored timestamp is strictly newer. Answering No or Cancel leaves everything
            // unchanged.
            if (!GroupRecordHasChanged(group) ||
                MessageBox.Show("Record has been modified by another user. Do you want to overwrite the changes?",
                "Record Modified!", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                group.TimeStamp = (ulong)txtGroupId.Tag;
                NnmSaveGroup saveGroup = new NnmSaveGroup(group);
                NnmTrans trans = new NnmTrans(c);
                MelderiaNetMsg resp = trans.SendWait(saveGroup);
                // The is test is false for a null reply, so a missing response falls through to
                // the retry prompt rather than the Nak branch.
                if (resp is NnmAck)
                {
                    // On success the local records are updated with false, where the delete path
                    // passes true. The ID box is then locked, Save disabled and Delete enabled,
                    // and groupDirty is rebuilt so it matches the fields as saved.
                    UpdateDataRecords(group, false);
                    gs = RecordStatus.Clean;
                    txtGroupId.Enabled = false;
                    btnGroupSave.Enabled = false;
                    btnGroupDelete.Enabled = true;
                    groupDirty = GetGroupString();
                    GroupRecordHasChangedFromXRT(group);
                }
                else if (resp is NnmNak)
                {
                    // Reason code 3 gets a message asking for a registry refresh, and every other
                    // code gets a generic failure; neither offers a retry.
                    if (((NnmNak)resp).NakReasonCode == 3)
                    {
                        MessageBox.Show(this,
                            "This Group ID has been changed by another user. Please refresh your user registry.", 
                            "Error", MessageBoxButtons.OK);
                    }
                    else
                    {
                        MessageBox.Show(this, "Failure changing a group", "Error", MessageBoxButtons.OK);
                    }
                }
                else if (MessageBox.Show("Failure saving a group. Retry?", "Error",
                    MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                {
                    // A retry re-enters the whole method, so the model is rebuilt from the current
                    // fields and the server timestamp is checked again, which can bring the
                    // overwrite prompt back.
                    SaveExistGroup();
                }
            }
        }
        /// <summary>
        /// Requests the group's stored record with RecordType 2 and the group's Id, and returns
        /// true only when the returned TimeStamp is strictly greater than the local one. For
        /// example, stored 1700 against local 1650 gives true, and equal values give false. A reply
        /// of another type or an empty record list also gives false, so the caller saves without
        /// asking.
        /// </summary>
        private Boolean GroupRecordHasChanged(MelderiaGroup group)
        {
            Boolean changed = false;

            NnmTrans trans = new NnmTrans(c);
            NnmGetUser getUser = new NnmGetUser();

            getUser.RecordType = 2;
            getUser.Id = group.Id;

            MelderiaNetMsg resp;
            resp = trans.SendWait(getUser);
            if (resp is NnmUserReturn)
            {
                List<MelderiaUnitRecord> recs;
                recs = MelderiaUnitRecord.ParseRecords(((NnmUserReturn)resp).recs);
                if (recs.Count > 0)
                {
                    // Only the first returned record is compared. It is cast to MelderiaGroup, so
                    // a record of another type here would throw.
                    MelderiaGroup g = (MelderiaGroup)recs[0];
                    if (g.TimeStamp > group.TimeStamp)
                    {
                        changed = true;
                    }
                }
            }
            return changed;
        }
        /// <summary>
        /// Creates the group on the server with NnmNewGroup. An NnmAck adds it to the local records
        /// and selects its grid row. An NnmNak is always reported as a full group registry,
        /// whatever its reason code. Any other reply offers a retry that rebuilds the model from
        /// the fields.
        /// </summary>
        private void SaveNewGroup()
        {
            UpdateGroupModel();
            NnmNewGroup createUser = new NnmNewGroup(group);
            NnmTrans trans = new NnmTrans(c);
            MelderiaNetMsg resp = trans.SendWait(createUser);
            if (resp is NnmAck)
            {
                NnmAck ack = resp as NnmAck;
                if (ack == null)
                {
                    if (MessageBox.Show("Failure creating a new group. Retry?", "Error", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                    {
                        SaveNewGroup();
                    }
                }
                else
                {
                    UpdateDataRecords(group, false);
                    // Once the group is created, its ID can no longer be generated or edited here.
                    btnGenID.Enabled = false;
                    txtGroupId.Enabled = false;
                    gs = RecordStatus.Clean;
                    btnGroupSave.Enabled = false;
                    btnGroupDelete.Enabled = true;
                    groupDirty = GetGroupString();
                    // The new row is located by its key in the COL_KEY column, and that position
                    // is both made current and selected in the grid.
                    bs.Position = bs.Find(COL_KEY, group.GetKey());
                    dgvUsers.Rows[bs.Position].Selected = true;
                    GroupRecordHasChangedFromXRT(group);
                }
            }
            else if (resp is NnmNak)
            {
                MessageBox.Show("Failure creating a new group. The Group Registry is full.", "Error", MessageBoxButtons.OK);
            }
            else if (MessageBox.Show("Failure creating a new group. Retry?", "Error", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
            {
                SaveNewGroup();
            }
        }
        /// <summary>
        /// Replaces group with a new MelderiaGroup built from the detail fields, so nothing from a
        /// previously loaded object carries over. If the ID text does not parse as an Int32 (empty
        /// or non-numeric), Id is not assigned and keeps whatever the new object starts with.
        /// TimeStamp comes from the ID box's Tag, which must hold a boxed UInt64 for the unboxing
        /// cast to succeed.
        /// </summary>
        private void UpdateGroupModel()
        {
            group = new MelderiaGroup();
            group.recVersion = recVersion;
            Int32 t;
            if (Int32.TryParse(txtGroupId.Text, out t))
            {
                group.Id = t;
            }
            group.TimeStamp = (UInt64)txtGroupId.Tag;
            group.Alias = txtGroupAlias.Text;
            group.Notes = txtGroupNotes.Text;
            // The status label uses true for enabled, so its value is inverted for SetDisabled.
            group.SetDisabled(!lblGroupRecordStatus.RecordStatus);
            // For example, selected index 0, the Priority 2 entry, stores 7.
            group.Priority = GetGroupCmbPriorityValue();
        }
        private void btnGroupDelete_Click(object sender, EventArgs e)
        {
            DeleteGroup(false);    
        }
        /// <summary>
        /// Deletes the shown group once ValGroupId passes and the user confirms. A true
        /// overrideConfirm skips the confirmation, which the retry path uses so the user is not
        /// asked twice. Any reply that is not an NnmAck, including a Nak, leads to the retry
        /// prompt.
        /// </summary>
        private void DeleteGroup(Boolean overrideConfirm)
        {
            // A minimized form is restored first so it is visible while the dialogs that follow
            // are shown.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            if (ValGroupId())
            {
                if (overrideConfirm || MessageBox.Show("Are you sure you want to delete this group?",
                    "Confirm group delete", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    UpdateGroupModel();
                    NnmDeleteGroup deleteGroup = new NnmDeleteGroup(group);
                    NnmTrans trans = new NnmTrans(c);
                    // The as cast yields null for a Nak, any other reply type or no reply, and all
                    // of these are handled alike.
                    NnmAck ack = trans.SendWait(deleteGroup) as NnmAck;
                    if (ack == null)
                    {
                        if (MessageBox.Show("Failure deleting group. Retry?", "Error", 
                            MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                        {
                            DeleteGroup(true);
                        }
                    }
                    else
                    {
                        // The delete path passes true to UpdateDataRecords, where saves pass
                        // false. Afterwards the details are cleared, all group buttons are
                        // disabled, and the stored index is reset to -1 before
                        // CheckForNewSelection runs.
                        UpdateDataRecords(group, true);
                        ClearGroupDetails();
                        btnGenID.Enabled = false;
                        txtGroupId.Enabled = false;
                        gs = RecordStatus.Clean;
                        btnGroupSave.Enabled = false;
                        btnGroupDelete.Enabled = false;
                        groupDirty = GetGroupString();
                        lstUsersCurIndex = -1;
                        CheckForNewSelection();
                    }
                }
            }
            else
            {
                // Reached whenever ValGroupId returns false; the message says the ID is assigned
                // as a user's emergency revert group.
                MessageBox.Show("This Group Id is assigned Emergency Revert Group to User");
            }
        }
        /// <summary>
        /// The menu items without a suffix act on users and those ending in 1 act on groups; each
        /// calls the matching action directly.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateUser();
        }
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveUser();
        }
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteUser(false);
        }
        private void findToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindUser();
        }
        private void newToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CreateGroup();
        }
        private void saveToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            SaveGroup();
        }
        private void deleteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DeleteGroup(false);
        }
        private void findToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FindGroup();
        }
        /// <summary>
        /// Dispatches on the record type in cell 1 of the first selected row: 1 creates a user, 2 a
        /// group and 3 a multigroup, and other values do nothing. The cell must hold a boxed Int32
        /// for the cast. With no row selected, a user is created.
        /// </summary>
        private void newToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (dgvUsers.SelectedRows.Count > 0)
            {
                switch ((Int32)dgvUsers.SelectedRows[0].Cells[1].Value)
                {
                    case 1:
                        CreateUser();
                        break;
                    case 2:
                        CreateGroup();
                        break;
                    case 3:
                        CreateMultiGroup();
                        break;
                }
                return;
            }

            CreateUser();
        }
        /// <summary>
        /// Uses the same dispatch on cell 1 as the New item, but with no row selected nothing is
        /// saved.
        /// </summary>
        private void saveToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (dgvUsers.SelectedRows.Count > 0)
            {
                switch ((Int32)dgvUsers.SelectedRows[0].Cells[1].Value)
                {
                    case 1:
                        SaveUser();
                        break;
                    case 2:
                        SaveGroup();
                        break;
                    case 3:
                        SaveMultiGroup();
                        break;
                }
            }
        }
        /// <summary>
        /// Uses the same dispatch for delete, passing false as the override argument; with no
        /// selection nothing happens.
        /// </summary>
        private void deleteToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (dgvUsers.SelectedRows.Count > 0)
            {
                switch ((Int32)dgvUsers.SelectedRows[0].Cells[1].Value)
                {
                    case 1:
                        DeleteUser(false);
                        break;
                    case 2:
                        DeleteGroup(false);
                        break;
                    case 3:
                        DeleteMultiGroup(false);
                        break;
                }
            }
        }
        /// <summary>
        /// Uses the same dispatch for find; with no selection no dialog is shown.
        /// </summary>
        private void findToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (dgvUsers.SelectedRows.Count > 0)
            {
                switch ((Int32)dgvUsers.SelectedRows[0].Cells[1].Value)
                {
                    case 1:
                        FindUser();
                        break;
                    case 2:
                        FindGroup();
                        break;
                    case 3:
                        FindMultiGroup();
                        break;
                }
            }
        }
        /// <summary>
        /// Shows the find dialog and, on OK, copies its id into the search box. disableSearch is
        /// raised around the assignment so the LiveSearch call from the TextChanged handler returns
        /// at once. The explicit call then searches user rows only.
        /// </summary>
        private void FindUser()
        {
            FindForm find = new FindForm();
            if (find.ShowDialog(this) == DialogResult.OK)
            {
                disableSearch = true;
                txtSearch.Text = find.id;
                disableSearch = false;
                LiveSearch(txtSearch.Text, RecordType.User);
            }
        }
        /// <summary>
        /// Same as FindUser but limited to group rows.
        /// </summary>
        private void FindGroup()
        {
            FindForm find = new FindForm();
            if (find.ShowDialog(this) == DialogResult.OK)
            {
                disableSearch = true;
                txtSearch.Text = find.id;
                disableSearch = false;
                LiveSearch(txtSearch.Text, RecordType.Group);
            }
        }
        /// <summary>
        /// Same as FindUser but limited to multigroup rows.
        /// </summary>
        private void FindMultiGroup()
        {
            FindForm find = new FindForm();
            if (find.ShowDialog(this) == DialogResult.OK)
            {
                disableSearch = true;
                txtSearch.Text = find.id;
                disableSearch = false;
                LiveSearch(txtSearch.Text, RecordType.MultiGroup);
            }
        }
        /// <summary>
        /// Each change runs an unrestricted search, and focus is then put back on the sender, which
        /// must be a ToolStripTextBox for the cast.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            LiveSearch(txtSearch.Text);
            ((ToolStripTextBox)sender).Focus();
        }
        /// <summary>
        /// Filters the grid to rows where any of six columns contains the text and selects the
        /// first match, returning true only when at least one row remains. It returns false without
        /// doing anything while disableSearch is set. It also returns false when the user declines
        /// to discard pending edits, since both No and Cancel abort. An empty string clears the
        /// filter, so every row shows.
        /// </summary>
        public Boolean LiveSearch(String s)
        {
            s = s.ToLower();

            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            Boolean retVal = false;

            if (!disableSearch)
            {
                if (gs != RecordStatus.Clean || us != RecordStatus.Clean || ms != RecordStatus.Clean)
                {
                    if (MessageBox.Show("There are unsaved changes pending. Would you like to discard these changes and continue?",
                        "Changes have not been saved!", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                    {
                        return retVal;
                    }
                }
                // CleanRecords runs only after the discard prompt has been accepted, or when
                // nothing was pending.
                CleanRecords();
                if (s.Length > 0)
                {
                    // The text is escaped for LIKE first, and single quotes are then doubled for
                    // the string literal. For example, typing a*b's yields the pattern
                    // '*a[*]b''s*' in each of the six column tests.
                    dvUsers.RowFilter = String.Format("[{1}] LIKE '*{0}*' OR [{2}] LIKE '*{0}*' OR [{3}] LIKE '*{0}*' OR [{4}] LIKE '*{0}*' OR [{5}] LIKE '*{0}*' OR [{6}] LIKE '*{0}*'", 
                        EscapeLikeValue(s).Replace("'", "''"),
                        COL_HIDDEN_ID,
                        COL_HIDDEN_MULTIGROUP_ID,
                        COL_ALIAS,
                        COL_NOTES,
                        COL_SERIAL_NUMBER,
                        COL_STATUS);
                }
                else
                {
                    dvUsers.RowFilter = "";
                }
                if (dgvUsers.Rows.Count > 0)
                {
                    dgvUsers.Rows[0].Selected = true;
                    lstUsersCurIndex = -1;
                    CheckForNewSelection();
                    retVal = true;
                }
                else
                {
                    // With no matching rows, all three detail panels are emptied, their Save
                    // buttons disabled and every record state set to Clean, so no panel keeps
                    // showing a record that has been filtered out.
                    ClearMultiGroupDetails();
                    ClearGroupDetails();
                    ClearUserDetails();

                    btnUserSave.Enabled = false;
                    us = RecordStatus.Clean;
                    btnGroupSave.Enabled = false;
                    gs = RecordStatus.Clean;
                    btnMultiSave.Enabled = false;
                    ms = RecordStatus.Clean;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Works like LiveSearch(String) but also requires COL_KEY_TYPE to equal the integer value
        /// of g. Unlike the other overload, it does not restore a minimized window. With empty text
        /// the filter is cleared entirely, so the type restriction is dropped and every row shows.
        /// </summary>
        public Boolean LiveSearch(String s, RecordType g)
        {
            s = s.ToLower();

            Boolean retVal = false;

            if (!disableSearch)
            {
                if (gs != RecordStatus.Clean || us != RecordStatus.Clean || ms != RecordStatus.Clean)
                {
                    if (MessageBox.Show("There are unsaved changes pending. Would you like to discard these changes and continue?",
                        "Changes have not been saved!", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                    {
                        return retVal;
                    }
                }
                CleanRecords();
                if (s.Length > 0)
                {
                    // Placeholders 0 to 6 match the unrestricted filter, {7} is the type column
                    // and {8} the enum's integer value. The OR list is parenthesized so the type
                    // test applies to every alternative.
                    dvUsers.RowFilter = String.Format("[{7}] = {8} AND ([{1}] LIKE '*{0}*' OR [{2}] LIKE '*{0}*' OR [{3}] LIKE '*{0}*' OR [{4}] LIKE '*{0}*' OR [{5}] LIKE '*{0}*' OR [{6}] LIKE '*{0}*')",
                        EscapeLikeValue(s).Replace("'", "''"),
                        COL_HIDDEN_ID,
                        COL_HIDDEN_MULTIGROUP_ID,
                        COL_ALIAS,
                        COL_NOTES,
                        COL_SERIAL_NUMBER,
                        COL_STATUS,
                        COL_KEY_TYPE,
                        (Int32)g);
                }
                else
                {
                    dvUsers.RowFilter = "";
                }
                if (dgvUsers.Rows.Count > 0)
                {
                    dgvUsers.Rows[0].Selected = true;
                    lstUsersCurIndex = -1;
                    CheckForNewSelection();
                    retVal = true;
                }
                else
                {
                    ClearMultiGroupDetails();
                    ClearGroupDetails();
                    ClearUserDetails();

                    btnUserSave.Enabled = false;
                    us = RecordStatus.Clean;
                    btnGroupSave.Enabled = false;
                    gs = RecordStatus.Clean;
                    btnMultiSave.Enabled = false;
                    ms = RecordStatus.Clean;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Wraps LIKE pattern characters in brackets so that they match literally.
        /// </summary>
        private static String EscapeLikeValue(String value)
        {
            // For example, 50%[x] becomes 50[%][[]x[]]. A single quote passes through unchanged,
            // and the callers double it afterwards.
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (Char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// The toolbar New button always creates a user, whatever record is currently shown.
        /// </summary>
        private void tsbtnNew_Click(object sender, EventArgs e)
        {
            CreateUser();
        }

        /// <summary>
        /// Dispatches on rt across the three RecordType cases; any other value does nothing.
        /// </summary>
        private void tsbtnSave_Click(object sender, EventArgs e)
        {
            switch (rt)
            {
                case RecordType.User:
                    SaveUser();
                    break;
                case RecordType.Group:
                    SaveGroup();
                    break;
                case RecordType.MultiGroup:
                    SaveMultiGroup();
                    break;
            }
        }

        /// <summary>
        /// Uses the same dispatch as Save, passing false as the override argument.
        /// </summary>
        private void tsbtnDelete_Click(object sender, EventArgs e)
        {
            switch (rt)
            {
                case RecordType.User:
                    DeleteUser(false);
                    break;
                case RecordType.Group:
                    DeleteGroup(false);
                    break;
                case RecordType.MultiGroup:
                    DeleteMultiGroup(false);
                    break;
            }
        }

        /// <summary>
        /// Works like FindUser, but the search that follows covers every record type.
        /// </summary>
        private void tsbtnFind_Click(object sender, EventArgs e)
        {
            FindForm find = new FindForm();
            if (find.ShowDialog(this) == DialogResult.OK)
            {
                disableSearch = true;
                txtSearch.Text = find.id;
                disableSearch = false;
                LiveSearch(txtSearch.Text);
            }
        }

        /// <summary>
        /// Enter moves focus from the search box to the grid; other keys are left to the box.
        /// </summary>
        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                dgvUsers.Focus();
            }
        }

        /// <summary>
        /// When the box held text, clearing it already fires TextChanged and a search. The explicit
        /// call covers the case where the box was already empty, because then no change event is
        /// raised.
        /// </summary>
        private void tsbtnClearSearch_Click(object sender, EventArgs e)
        {
            txtSearch.Text = "";
            LiveSearch(txtSearch.Text);
        }
        /// <summary>
        /// Fills the three priority combo boxes with the same seven entries, labelled Priority 2 at
        /// index 0 (marked highest configurable) through Priority 8 at index 6 (marked lowest). The
        /// Get*CmbPriorityValue methods convert an index back to 7 - index, so the label number and
        /// stored value differ: Priority 2 stores 7 and Priority 8 stores 1.
        /// </summary>
        private void PopPriorityBox()
        {
            cmbPriority.Items.Clear();
            cmbGroupPriority.Items.Clear();
            cmbMultiPriority.Items.Clear();
            for (Int32 i = 0; i < 7; i++)
            {
                String priority = "Priority " + (i + 2);
                if (i == 0)
                {
                    priority += " highest configurable priority.";
                }
                else if (i == 6)
                {
                    priority += " lowest.";
                }
                cmbPriority.Items.Add(priority);
                cmbGroupPriority.Items.Add(priority);
                cmbMultiPriority.Items.Add(priority);
            }
        }
        /// <summary>
        /// With nothing selected, SelectedIndex is -1 and the result is 8.
        /// </summary>
        private Int32 GetCmbPriorityValue()
        {
            return (7 - cmbPriority.SelectedIndex);
        }
        /// <summary>
        /// Reverses GetCmbPriorityValue for stored values 1 to 7, so priority 3 gives index 4. A
        /// value of zero or above 7 is first replaced by 1, which lands on index 6, the lowest
        /// entry.
        /// </summary>
        private Int32 GetCmbPriorityIndex(Int32 priority)
        {
            if (priority == 0 || priority > 7)
            {
                priority = 1; //set to default
            }
            return Math.Abs(priority - 7);
        }
        private Int32 GetGroupCmbPriorityValue()
        {
            return (7 - cmbGroupPriority.SelectedIndex);
        }
        private Int32 GetMultiGroupCmbPriorityValue()
        {
            return (7 - cmbMultiPriority.SelectedIndex);
        }
        private void btnGenID_Click(object sender, EventArgs e)
        {
            txtGroupId.Text = GenNewGroupId();
        }
        /// <summary>
        /// Joins the group fields into one string in a fixed order with no separators. Priority
        /// appears as its stored number and the status label as True or False. The result is stored
        /// in groupDirty after saves, creates and deletes.
        /// </summary>
        private String GetGroupString()
        {
            String groupString = "";
            groupString += txtGroupId.Text;
            groupString += txtGroupAlias.Text;
            groupString += GetGroupCmbPriorityValue().ToString();
            groupString += lblGroupRecordStatus.RecordStatus.ToString();
            groupString += txtGroupNotes.Text;

            return groupString;
        }
        private String GetMultiString()
        {
            String multiString = "";
            multiString += txtMultiGroupId.Text;
            multiString += txtMultiAlias.Text;
            multiString += GetMultiGroupCmbPriorityValue().ToString();
            multiString += lblMultiGroupRecordStatus.RecordStatus.ToString();
            multiString += txtMultiNotes.Text;

            return multiString;
        }
        /// <summary>
        /// Builds the same kind of string for the user panel. It covers the ID, alias, priority,
        /// ESN, multigroup ID, status, all sixteen feature check boxes, notes, the five multigroup
        /// and emergency revert radio buttons, and the revert group ID.
        /// </summary>
        private String GetUserString()
        {
            String userString = "";
            userString += txtUserId.Text;
            userString += txtUserAlias.Text;
            userString += GetCmbPriorityValue().ToString();
            userString += txtEsn.Text;
            userString += txtUserMultigroupId.Text;
            userString += lblUserRecordStatus.RecordStatus.ToString();
            userString += cbGps.Checked.ToString();
            userString += cbText.Checked.ToString();
            userString += cbSwa.Checked.ToString();
            userString += cbSwt.Checked.ToString();
            userString += cbPci.Checked.ToString();
            userString += cbPcr.Checked.ToString();
            userString += cbMci.Checked.ToString();
            userString += cbCai.Checked.ToString();
            userString += cbRci.Checked.ToString();
            userString += cbRmi.Checked.ToString();
            userString += cbRmr.Checked.ToString();
            userString += cbDi.Checked.ToString();
            userString += cbDr.Checked.ToString();
            userString += cbEi.Checked.ToString();
            userString += cbEr.Checked.ToString();
            userString += cbEmi.Checked.ToString();
            userString += txtUserNotes.Text;
            userString += rbMultigroupIdNone.Checked.ToString();
            userString += rbMultigroupIdUse.Checked.ToString();
            userString += rbEmergencyRevertNone.Checked.ToString();
            userString += rbEmergencyRevertUse.Checked.ToString();
            userString += rbEmergencyRevertUseMultigroup.Checked.ToString();
            userString += txtUserEmergencyRevertGroup.Text;
            
            return userString;
        }
        
        /// <summary>
        /// Copies the select-all state into the sixteen feature check boxes that GetUserString also
        /// reads, then calls CheckUserDirty once itself. While disableSelectAll is set, changing
        /// cbSelectAll leaves the feature boxes untouched.
        /// </summary>
        private void cbSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (!disableSelectAll)
            {
                Boolean b = cbSelectAll.Checked;
                cbGps.Checked = b;
                cbText.Checked = b;
                cbSwa.Checked = b;
                cbSwt.Checked = b;
                cbPci.Checked = b;
                cbPcr.Checked = b;
                cbMci.Checked = b;
                cbCai.Checked = b;
                cbRci.Checked = b;
                cbRmi.Checked = b;
                cbRmr.Checked = b;
                cbDi.Checked = b;
                cbDr.Checked = b;
                cbEi.Checked = b;
                cbEr.Checked = b;
                cbEmi.Checked = b;
                CheckUserDirty();
            }
        }
        /// <summary>
        /// Every TextChanged, CheckedChanged and SelectedIndexChanged handler for a user field
        /// below calls CheckUserDirty, whichever field changed.
        /// </summary>
        private void txtUserId_TextChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        private void txtUserAlias_TextChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        private void cmbPriority_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        /// <summary>
        /// The Validating handlers here and for the multigroup boxes call their Val* method and
        /// ignore its result. Because e.Cancel is never set, focus is never held in the box.
        /// </summary>
        private void txtUserAlias_Validating_1(object sender, CancelEventArgs e)
        {
            ValUserAlias();
        }
        private void txtUserId_Validating_1(object sender, CancelEventArgs e)
        {
            ValUserId();
        }
        private void txtEsn_TextChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        private void txtMultigroupId_TextChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        private void cbUserDisabled_CheckedChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        private void cbGps_CheckedChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        private void cbText_CheckedChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        private void cbSwa_CheckedChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        private void cbSwt_CheckedChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        private void cbPci_CheckedChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        private void cbPcr_CheckedChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        private void cbRmi_CheckedChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        private void cbRmr_CheckedChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        private void cbEr_CheckedChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        private void cbMci_CheckedChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        private void cbCai_CheckedChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        private void cbEi_CheckedChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        private void cbRci_CheckedChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        private void cbDr_CheckedChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        private void cbDi_CheckedChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        private void txtUserNotes_TextChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        /// <summary>
        /// Group field changes are routed to CheckGroupDirty in the same way.
        /// </summary>
        private void txtGroupId_TextChanged(object sender, EventArgs e)
        {
            CheckGroupDirty();
        }
        private void txtGroupAlias_TextChanged(object sender, EventArgs e)
        {
            CheckGroupDirty();
        }
        private void cmbGroupPriority_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckGroupDirty();
        }
        private void txtGroupNotes_TextChanged(object sender, EventArgs e)
        {
            CheckGroupDirty();
        }
        private void cbGroupDisabled_CheckedChanged(object sender, EventArgs e)
        {
            CheckGroupDirty();
        }

        private void txtMultiGroupId_Validating_1(object sender, CancelEventArgs e)
        {
            ValMultiGroupId();
        }

        private void txtMultiAlias_Validating(object sender, CancelEventArgs e)
        {
            ValMultiGroupAlias();
        }

        private void txtMultiNotes_Validating(object sender, CancelEventArgs e)
        {
            ValMultiGroupNotes();
        }

        /// <summary>
        /// A change to a status label's text triggers the dirty check for that label's own panel.
        /// </summary>
        private void lblMultiGroupRecordStatus_TextChanged(object sender, EventArgs e)
        {
            CheckMultiDirty();
        }

        private void lblGroupRecordStatus_TextChanged(object sender, EventArgs e)
        {
            CheckGroupDirty();
        }

        private void lblUserRecordStatus_TextChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        /// <summary>
        /// Empties the multigroup text boxes, sets the status to enabled and unlocks the ID box.
        /// The priority selection is left as it was, and CreateMultiGroup sets it itself.
        /// </summary>
        private void ClearMultiGroupDetails()
        {
            txtMultiGroupId.Clear();
            txtMultiAlias.Clear();
            txtMultiNotes.Clear();
            lblMultiGroupRecordStatus.RecordStatus = true;
            txtMultiGroupId.Enabled = true;
        }

        /// <summary>
        /// Prepares the multigroup panel for a new record after any pending edits have been
        /// discarded. A No or Cancel answer to the discard prompt leaves the form untouched.
        /// </summary>
        private void CreateMultiGroup()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            if (gs != RecordStatus.Clean || us != RecordStatus.Clean || ms != RecordStatus.Clean)
            {
                if (MessageBox.Show("There are unsaved changes pending. Would you like to discard these changes and continue?",
                    "Changes have not been saved!", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                {
                    return;
                }
            }

            CleanRecords();
            ClearMultiGroupDetails();
            ViewMultiGroupDetails();
            txtMultiGroupId.Select();
            btnMultiGenId.Enabled = true;
            txtMultiGroupId.Enabled = true;
            // The ID box's Tag receives the current UTC time from
            // DateTimeHelper.DateTimeToUnixTimestamp, and UpdateMultiGroupModel later unboxes it
            // as UInt64 for TimeStamp.
            txtMultiGroupId.Tag = DateTimeHelper.DateTimeToUnixTimestamp(DateTime.UtcNow);
            // Selecting the last entry chooses Priority 8, which stores 1.
            cmbMultiPriority.SelectedIndex = cmbMultiPriority.Items.Count - 1;
            ms = RecordStatus.New;
            btnMultiSave.Enabled = true;
            btnMultiDelete.Enabled = false;
            btnCancelMultigroup.BringToFront();
            // The snapshot is taken last so that the defaults just set, including the priority,
            // are part of it.
            multiDirty = GetMultiString();
        }

        /// <summary>
        /// Saves only when CheckForMultiGroupErrors passes. A New record must first pass the ID
        /// uniqueness check before SaveNewMultiGroup, and a Dirty record goes to
        /// SaveExistMultiGroup. Any other state only reports that there is nothing to save.
        /// </summary>
        private void SaveMultiGroup()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            if (CheckForMultiGroupErrors())
            {
                if (ms == RecordStatus.New)
                {
                    if (ValUniqueMultiGroupId(txtMultiGroupId))
                    {
                        SaveNewMultiGroup();
                    }
                }
                else if (ms == RecordStatus.Dirty)
                {
                    SaveExistMultiGroup();
                }
                else
                {
                    MessageBox.Show("There is no data to save.");
                }
            }
        }
        /// <summary>
        /// Mirrors SaveExistGroup for multigroups, sending the same NnmSaveGroup message type with
        /// the MelderiaPrimaryGroup and updating the multigroup controls and multiDirty.
        /// </summary>
        private void SaveExistMultiGroup()
        {
            UpdateMultiGroupModel();
            if (!MultiGroupRecordHasChanged(multiGroup) ||
                MessageBox.Show("Record has been modified by another user. Do you want to overwrite the changes?",
                "Record Modified!", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                multiGroup.TimeStamp = (UInt64)txtMultiGroupId.Tag;
                NnmSaveGroup saveGroup = new NnmSaveGroup(multiGroup);
                NnmTrans trans = new NnmTrans(c);
                MelderiaNetMsg resp = trans.SendWait(saveGroup);
                if (resp is NnmAck)
                {
                    UpdateDataRecords(multiGroup, false);
                    ms = RecordStatus.Clean;
                    txtMultiGroupId.Enabled = false;
                    btnMultiSave.Enabled = false;
                    btnMultiDelete.Enabled = true;
                    multiDirty = GetMultiString();
                    MultiGroupRecordHasChangedFromXRT(multiGroup);
                }
                else if (resp is NnmNak)
                {
                    if (((NnmNak)resp).NakReasonCode == 3)
                    {
                        MessageBox.Show(this,
                            "This Multigroup ID has been changed by another user. Please refresh your user registry.", 
                            "Error", MessageBoxButtons.OK);
                    }
                    else
                    {
                        MessageBox.Show(this, "Failure changing a multigroup", "Error", MessageBoxButtons.OK);
                    }
                }
                else if (MessageBox.Show("Failure saving a multigroup. Retry?", "Error",
                    MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                {
                    SaveExistMultiGroup();
                }
            }
        }
        /// <summary>
        /// Unlike the group check, this sends RecordType 2 with a fixed Id rather than the
        /// multigroup's own Id. It then scans every returned record for one whose record type is 3
        /// and whose Id matches, and stops at the first match. It returns true only when that match
        /// has a strictly newer TimeStamp, so no match, or a reply of another type, gives false.
        /// </summary>
        private Boolean MultiGroupRecordHasChanged(MelderiaPrimaryGroup multiGroup)
        {
            Boolean changed = false;

            NnmTrans trans = new NnmTrans(c);
            NnmGetUser getUser = new NnmGetUser();

            getUser.RecordType = 2;
            getUser.Id = 16777215;

            MelderiaNetMsg resp;
            resp = trans.SendWait(getUser);
            if (resp is NnmUserReturn)
            {
                List<MelderiaUnitRecord> recs;
                recs = MelderiaUnitRecord.ParseRecords(((NnmUserReturn)resp).recs);
                foreach (MelderiaUnitRecord rec in recs)
                {
                    if (rec.GetRecordType() == 3)
                    {
                        if (rec.Id == multiGroup.Id)
                        {
                            MelderiaPrimaryGroup g = (MelderiaPrimaryGroup)rec;
                            if (g.TimeStamp > multiGroup.TimeStamp)
                            {
                                changed = true;
                            }
                            break;
                        }
                    }
                }
            }
            return changed;
        }
        
        /// <summary>
        /// Mirrors UpdateGroupModel for the multigroup panel. It replaces multiGroup on each call,
        /// and a failed ID parse leaves Id unassigned.
        /// </summary>
        private void UpdateMultiGroupModel()
        {
            multiGroup = new MelderiaPrimaryGroup();
            multiGroup.recVersion = recVersion;
            Int32 t;
            if (Int32.TryParse(txtMultiGroupId.Text, out t))
            {
                multiGroup.Id = t;
            }
            multiGroup.TimeStamp = (UInt64)txtMultiGroupId.Tag;
            multiGroup.Alias = txtMultiAlias.Text;
            multiGroup.Notes = txtMultiNotes.Text;
            multiGroup.SetDisabled(!lblMultiGroupRecordStatus.RecordStatus);
            multiGroup.Priority = GetMultiGroupCmbPriorityValue();
        }
    }
}
