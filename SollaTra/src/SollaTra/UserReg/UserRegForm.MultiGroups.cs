/*
 * Part of the user registry form that creates, deletes and re-reads multigroup records over an
 * NnmTrans connection and keeps the grid, buttons and menus in step with each record's state.
 * Three RecordStatus fields (us, gs, ms) track the user, group and multigroup panes, and
 * CheckForNewSelection moves to a new grid row silently only when all three are Clean. Create and
 * delete send a message with SendWait and wait for an NnmAck, NnmNak or other reply, then reset
 * the ID controls, buttons and the dirty-string baseline. A created multigroup is then fetched
 * again so its timestamp matches the stored copy. Many small handlers only forward to
 * CheckUserDirty or CheckMultiDirty, or copy a button's Enabled value onto menu items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NnmMessaging;
using NnmMessaging.Connections;
using System.Reflection;

namespace SollaTra.UserReg
{
    public partial class UserRegForm : Form, IForceClose
    {
        #region Private Types
        /// <summary>
        /// Edit state of one pane; us, gs and ms each hold one of these, and only Clean on all
        /// three lets the grid change rows without a prompt.
        /// </summary>
        private enum RecordStatus
        {
            New = 0,
            Dirty = 1,
            Clean = 2
        }

        /// <summary>
        /// Record kinds as numbers: cast to int for NnmGetUser.RecordType and compared with
        /// MelderiaUnitRecord.GetRecordType() when searching allUsers.
        /// </summary>
        public enum RecordType
        {
            User = 1,
            Group = 2,
            MultiGroup = 3
        }

        private enum SerialNumberCharacter
        {
            APC1 = 0,
            APC2 = 1,
            APC3 = 2,
            PLANTCODE = 3,
            YEAR = 4,
            MONTH = 5,
            SN1 = 6,
            SN2 = 7,
            SN3 = 8,
            SN4 = 9
        }

        /// <summary>
        /// Label that shows whether a record is enabled; the bool is kept in the label itself, and
        /// setting it redraws both the text and the colour.
        /// </summary>
        private class RecordStatusLabel : Label
        {
            private bool recordStatus = false;
            public bool RecordStatus
            {
                get
                {
                    return recordStatus;
                }
                set
                {
                    recordStatus = value;

                    // With unitName "User", true gives "User Enabled" on light green and false
                    // gives "User Disabled" on light coral; after the parameterless constructor
                    // the text starts with a space.
                    this.Text = String.Format("{0} {1}", unitName, (recordStatus ? "Enabled" : "Disabled"));
                    this.BackColor = (recordStatus ? Color.LightGreen : Color.LightCoral);
                }
            }


            /// <summary>
            /// Stays empty after the parameterless constructor; the other constructor sets it and
            /// shows "&lt;unitName&gt; Status" until RecordStatus is first set.
            /// </summary>
            private string unitName = "";
            public RecordStatusLabel() { }
            public RecordStatusLabel(String unitName)
            {
                this.unitName = unitName;
                this.Text = this.unitName + " Status";
            }
        }
        #endregion

        #region Delegates
        delegate void AsyncPnlUpdate(int msgType, int msgLen, int received);
        private delegate void MethodInvokerWithParam(object obj);
        #endregion

        #region C# Event Handlers
        /// <summary>
        /// Creates a new empty Multigroup Record
        /// </summary>
        private void SaveNewMultiGroup()
        {
            // Called before the message is built, so NnmNewGroup carries the multiGroup as it
            // stands after this call.
            UpdateMultiGroupModel();
            NnmNewGroup message = new NnmNewGroup(multiGroup);

            NnmTrans transaction = new NnmTrans(c);
            // SendWait blocks this thread until a reply comes; the reply is then told apart by
            // type as an ack, a nak or anything else.
            MelderiaNetMsg response = transaction.SendWait(message);
            if (response as NnmAck != null)
            {
                NnmAck ackResponse = response as NnmAck;

                if (ackResponse == null)
                {
                    if (MessageBox.Show("Failure creating a new Multigroup. Retry?", "Error",
                        MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                    {
                        SaveNewMultiGroup();
                    }
                }
                else
                {
                    // Success path: the ID is now fixed, so the ID box and generator are locked,
                    // Save is turned off until the next edit and Delete is turned on.
                    UpdateDataRecords(multiGroup, false);

                    // Controls
                    btnMultiGenId.Enabled = false;
                    txtMultiGroupId.Enabled = false;

                    // Buttons
                    ms = RecordStatus.Clean;
                    btnMultiSave.Enabled = false;
                    btnMultiDelete.Enabled = true;

                    // Takes a new snapshot of the multigroup fields so the saved values count as
                    // unchanged.
                    multiDirty = GetMultiString();

                    // Moves the binding source to the row whose COL_KEY matches the new record,
                    // then selects that grid row so the list shows the record just created.
                    bs.Position = bs.Find(COL_KEY, multiGroup.GetKey());
                    dgvUsers.Rows[bs.Position].Selected = true;

                    // Get the Record from XRT - default enabled
                    MultiGroupRecordHasChangedFromXRT(multiGroup);
                }
            }
            else if (response as NnmNak != null)
            {
                // Reason code 2 means the ID already exists; codes 9 and 15 both give the
                // registry-full message, and any other code gives a generic failure.
                if (((NnmNak)response).NakReasonCode == 2)
                {
                    MessageBox.Show(this, "This Multigroup ID has been added by another user. " +
                        "Please refresh your user registry.", "Error", MessageBoxButtons.OK);
                }
                else if (((NnmNak)response).NakReasonCode == 9 ||
                    ((NnmNak)response).NakReasonCode == 15)
                {
                    MessageBox.Show(this, "Failure creating a new multigroup. The User Registry is full.",
                        "Error", MessageBoxButtons.OK);
                }
                else
                {
                    MessageBox.Show(this, "Failure creating a new multigroup", "Error", MessageBoxButtons.OK);
                }
            }
            else
            {
                // A reply that is neither ack nor nak offers Retry; each Retry calls this method
                // again, so every retry adds one level of recursion.
                if (MessageBox.Show("Failure creating a new Multigroup. Retry?", "Error",
                    MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                {
                    SaveNewMultiGroup();
                }
            }
        }

        /// <summary>
        /// Deletes the Multigroup
        /// </summary>
        private void DeleteMultiGroup(bool overrideConfirm)
        {
            // The application was minimized, so 
            // put it back to the original size.
            if (WindowState == FormWindowState.Minimized)
            {
                // Restores a minimized window before any confirmation or error dialog is shown.
                WindowState = FormWindowState.Normal;
            }

            // Is this Multigroup used by any Users
            if (ValMultiGroupId())
            {
                // overrideConfirm is true only on the recursive retry below, so the user confirms
                // once and retries don't ask again.
                if (overrideConfirm || MessageBox.Show("Are you sure you want to delete this Multigroup?",
                    "Confirm Multigroup delete", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    UpdateMultiGroupModel();
                    NnmDeleteGroup message = new NnmDeleteGroup(multiGroup);

                    NnmTrans transaction = new NnmTrans(c);
                    // Any reply other than NnmAck, including a nak, becomes null here and leads to
                    // the retry prompt.
                    NnmAck response = transaction.SendWait(message) as NnmAck;
                    if (response == null)
                    {
                        if (MessageBox.Show("Failure deleting Multigroup. Retry?", "Error",
                            MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                        {
                            DeleteMultiGroup(true);
                        }
                    }
                    else
                    {
                        // Removes the record from the local data (true), clears the detail fields
                        // and resets the multigroup buttons to a state with no record selected.
                        UpdateDataRecords(multiGroup, true);
                        ClearMultiGroupDetails();

                        // Controls
                        btnMultiGenId.Enabled = false;
                        txtMultiGroupId.Enabled = false;

                        // Buttons
                        ms = RecordStatus.Clean;
                        btnMultiSave.Enabled = false;
                        btnMultiDelete.Enabled = false;

                        multiDirty = GetMultiString();

                        // Call this since the selected index doesn't change
                        lstUsersCurIndex = -1;
                        // With lstUsersCurIndex at -1, no grid row index equals it, so
                        // CheckForNewSelection loads whatever row is now current.
                        CheckForNewSelection();
                    }
                }
            }
            else
            {
                // Reached when ValMultiGroupId returns false; no delete message is sent.
                MessageBox.Show("This Multigroup Id is assigned to User");
            }
        }

        /// <summary>
        /// Checks the Multigroup On/Off status for changes
        /// </summary>
        private void cbMultiDisabled_CheckedChanged(object sender, EventArgs e)
        {
            CheckMultiDirty();
        }

        /// <summary>
        /// Checks Multigroup ID for changes
        /// </summary>
        private void txtMultiGroupId_TextChanged_1(object sender, EventArgs e)
        {
            CheckMultiDirty();
        }

        /// <summary>
        /// Checks the Multigroup Alias for changes
        /// </summary>
        private void txtMultiAlias_TextChanged(object sender, EventArgs e)
        {
            CheckMultiDirty();
        }

        /// <summary>
        /// Checks the Multigroup Notes for changes
        /// </summary>
        private void txtMultiNotes_TextChanged(object sender, EventArgs e)
        {
            CheckMultiDirty();
        }

        /// <summary>
        /// Checks the Multigroup Priority for changes
        /// </summary>
        private void cmbMultiPriority_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckMultiDirty();
        }

        /// <summary>
        /// Creates a new Multigroup
        /// </summary>
        private void newMultiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateMultiGroup();
        }

        /// <summary>
        /// Saves the Multigroup
        /// </summary>
        private void saveMultiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveMultiGroup();
        }

        /// <summary>
        /// Deletes the Multigroup
        /// </summary>
        private void deleteMultiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteMultiGroup(false);
        }

        /// <summary>
        /// Opens the search window to search for a Multigroup
        /// </summary>
        private void findMultiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindMultiGroup();
        }

        /// <summary>
        /// Saves the Multigroup Record
        /// </summary>
        private void btnMultiSave_Click(object sender, EventArgs e)
        {
            // A CheckSaveRecordInterval result of 5000 or less since the last save click blocks
            // this save and shows a wait message.
            if (CheckSaveRecordInterval(lastClickedSaveBtnTime) <= 5000)
            {
                MessageBox.Show(this, "The previous Save to this record is still being processed. Please wait a few seconds and try again.");
            }
            else
            {
                // Set before SaveMultiGroup runs so that the save path can tell a button click
                // from a menu save, which skips this flag and the interval check.
                isClickSaveButton = true;
                SaveMultiGroup();
            }
        }


        /// <summary>
        /// Deletes the Multigroup Record
        /// </summary>
        private void btnMultiDelete_Click(object sender, EventArgs e)
        {
            DeleteMultiGroup(false);
        }

        /// <summary>
        /// Generates a new Multigroup ID
        /// </summary>
        private void btnMultiGenId_Click(object sender, EventArgs e)
        {
            // Writing the text raises txtMultiGroupId_TextChanged_1, so the new ID also updates
            // the dirty check.
            txtMultiGroupId.Text = GenNewGroupId();
        }

        /// <summary>
        /// Validates the Multigroup ID
        /// </summary>
        private void txtUserMultigroupId_Validating(object sender, CancelEventArgs e)
        {
            ValUserMultiGroupId();
        }

        /// <summary>
        /// Ensures the Save and Cancel buttons get enabled when
        /// an item is changed
        /// </summary>
        private void txtUserMultigroupId_TextChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }

        /// <summary>
        /// Adds a new Group
        /// </summary>
        private void tsbtnNewGroup_Click(object sender, EventArgs e)
        {
            CreateGroup();
        }

        /// <summary>
        /// Adds a new Multigroup
        /// </summary>
        private void tsbtnNewMultiGroup_Click(object sender, EventArgs e)
        {
            CreateMultiGroup();
        }

        // User Status Buttons
        private void btnUserStatusEnable_Click(object sender, EventArgs e)
        {
            // Only changes the label; nothing is sent here. The flag below is true when user edits
            // are pending, that is when Save is enabled.
            lblUserRecordStatus.RecordStatus = true;

            if (btnUserSave.Enabled)
            {
                ignoreSendDisableCommand = true;
            }
            else
            {
                ignoreSendDisableCommand = false;
            }
        }

        private void btnUserStatusDisable_Click(object sender, EventArgs e)
        {
            lblUserRecordStatus.RecordStatus = false;

            if (btnUserSave.Enabled)
            {
                ignoreSendDisableCommand = true;
            }
            else
            {
                ignoreSendDisableCommand = false;
            }
        }

        /// <summary>
        /// Sends an NnmUserStatus for the user ID in txtUserId; text "42" sends UserID 42, while
        /// text that does not parse as an int, such as "", sends nothing. The reply is not checked.
        /// </summary>
        private void SendDisableCommand(bool p)
        {
            int IntUserId = 0;

            if (Int32.TryParse(txtUserId.Text, out IntUserId))
            {
                NnmTrans transaction = new NnmTrans(c);
                NnmUserStatus message = new NnmUserStatus();
                message.UserID = IntUserId;

                // true disabled, false to enable
                message.RecordDisabled = p;

                transaction.SendWait(message);
            }
        }

        // MultiGroup Status Buttons
        private void btnMultiGroupStatusEnable_Click(object sender, EventArgs e)
        {
            // Multigroup and group status buttons only flip their label; no message or flag change
            // follows.
            lblMultiGroupRecordStatus.RecordStatus = true;
        }

        private void btnMultiGroupStatusDisable_Click(object sender, EventArgs e)
        {
            lblMultiGroupRecordStatus.RecordStatus = false;
        }

        // Group Status Buttons
        private void btnGroupStatusEnable_Click(object sender, EventArgs e)
        {
            lblGroupRecordStatus.RecordStatus = true;
        }

        private void btnGroupStatusDisable_Click(object sender, EventArgs e)
        {
            lblGroupRecordStatus.RecordStatus = false;
        }

        /// <summary>
        /// Each EnabledChanged handler copies its button's state to the matching menu item and to
        /// the toolbar and menu entries shared by all panes, so whichever button changed last
        /// decides the shared entries.
        /// </summary>
        private void btnGroupSave_EnabledChanged(object sender, EventArgs e)
        {
            saveToolStripMenuItem1.Enabled = btnGroupSave.Enabled;
            tsbtnSave.Enabled = btnGroupSave.Enabled;
            saveToolStripMenuItem2.Enabled = btnGroupSave.Enabled;
        }

        private void btnGroupDelete_EnabledChanged(object sender, EventArgs e)
        {
            deleteToolStripMenuItem1.Enabled = btnGroupDelete.Enabled;
            tsbtnDelete.Enabled = btnGroupDelete.Enabled;
            deleteToolStripMenuItem2.Enabled = btnGroupDelete.Enabled;
        }

        private void btnUserDelete_EnabledChanged(object sender, EventArgs e)
        {
            deleteToolStripMenuItem.Enabled = btnUserDelete.Enabled;
            tsbtnDelete.Enabled = btnUserDelete.Enabled;
            deleteToolStripMenuItem2.Enabled = btnUserDelete.Enabled;
        }

        private void btnUserSave_EnabledChanged(object sender, EventArgs e)
        {
            saveToolStripMenuItem.Enabled = btnUserSave.Enabled;
            tsbtnSave.Enabled = btnUserSave.Enabled;
            saveToolStripMenuItem2.Enabled = btnUserSave.Enabled;
        }

        private void btnMultiSave_EnabledChanged(object sender, EventArgs e)
        {
            saveMultiToolStripMenuItem.Enabled = btnMultiSave.Enabled;
            tsbtnSave.Enabled = btnMultiSave.Enabled;
            saveToolStripMenuItem2.Enabled = btnMultiSave.Enabled;
        }

        private void btnMultiDelete_EnabledChanged(object sender, EventArgs e)
        {
            deleteMultiToolStripMenuItem.Enabled = btnMultiDelete.Enabled;
            tsbtnDelete.Enabled = btnMultiDelete.Enabled;
            deleteToolStripMenuItem2.Enabled = btnMultiDelete.Enabled;
        }

        /// <summary>
        /// This is used to force a window to close.
        /// </summary>
        public void ForceClose()
        {
            // isClosing makes repeated calls do nothing; all three statuses are set to Clean
            // before Close so no pane counts as having pending changes.
            if (!isClosing)
            {
                gs = RecordStatus.Clean; us = RecordStatus.Clean; ms = RecordStatus.Clean;
                isClosing = true;
                Close();
            }
        }


        /// <summary>
        /// Only Yes discards; No and Cancel both keep the edits and leave the cancel button in
        /// place.
        /// </summary>
        private void btnCancelUser_Click(object sender, EventArgs e)
        {
            // check if user is done with that they need to save the information or not
            if (MessageBox.Show("There are unsaved changes pending. Would you like to discard" +
                " these changes and continue?", "Changes have not been saved!",
                MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                // else cancel anything and update list with out change
                us = RecordStatus.Clean;

                if (dgvUsers.Rows.Count > 0)
                {
                    // When row 0 is selected, lstUsersCurIndex is set to 1 so that, with the
                    // current cell on row 0, CheckForNewSelection sees a changed row and reloads
                    // it.
                    if (dgvUsers.Rows[0].Selected)
                    {
                        lstUsersCurIndex = 1;
                        CheckForNewSelection();
                    }
                    else
                    {
                        // Otherwise the row at the binding source position is reselected and
                        // reloaded.
                        dgvUsers.Rows[bs.Position].Selected = true;
                        CheckForNewSelection();
                    }
                }
                else
                {
                    // If the record count was zero, then we need to disable
                    // everything to reflect this fact.
                    ClearUserDetails();
                    us = RecordStatus.Clean;
                    // Controls
                    txtUserId.Enabled = false;

                    // Buttons
                    btnUserSave.Enabled = false;
                    btnUserDelete.Enabled = false;

                    userDirty = GetUserString();
                }

                // Hides the cancel button behind the other controls once the edits are dropped.
                btnCancelUser.SendToBack();
            }
        }

        /// <summary>
        /// Same discard flow as the user cancel, applied to the multigroup pane and ms.
        /// </summary>
        private void btnCancelMultigroup_Click(object sender, EventArgs e)
        {
            // check if user is done with that they need to save the information or not
            if (MessageBox.Show("There are unsaved changes pending. Would you like to discard" +
                " these changes and continue?", "Changes have not been saved!",
                MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                // else cancel anything and update list with out change

                ms = RecordStatus.Clean;

                if (dgvUsers.Rows.Count > 0)
                {
                    if (dgvUsers.Rows[0].Selected)
                    {
                        lstUsersCurIndex = 1;
                        CheckForNewSelection();
                    }
                    else
                    {
                        dgvUsers.Rows[bs.Position].Selected = true;
                        CheckForNewSelection();
                    }
                }
                else
                {
                    // If the record count was zero, then we need to disable
                    // everything to reflect this fact.
                    ClearMultiGroupDetails();

                    // Controls
                    btnMultiGenId.Enabled = false;
                    txtMultiGroupId.Enabled = false;

                    // Buttons
                    ms = RecordStatus.Clean;
                    btnMultiSave.Enabled = false;
                    btnMultiDelete.Enabled = false;

                    multiDirty = GetMultiString();
                }

                btnCancelMultigroup.SendToBack();
            }
        }

        /// <summary>
        /// Same discard flow as the user cancel, applied to the group pane and gs.
        /// </summary>
        private void btnCancelGroup_Click(object sender, EventArgs e)
        {
            // check if user is done with that they need to save the information or not
            if (MessageBox.Show("There are unsaved changes pending. Would you like to discard" +
                " these changes and continue?", "Changes have not been saved!",
                MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                gs = RecordStatus.Clean;
                // else cancel anything and update list with out change
                if (dgvUsers.Rows.Count > 0)
                {
                    if (dgvUsers.Rows[0].Selected)
                    {
                        lstUsersCurIndex = 1;
                        CheckForNewSelection();
                    }
                    else
                    {
                        dgvUsers.Rows[bs.Position].Selected = true;
                        CheckForNewSelection();
                    }
                }
                else
                {
                    // If the record count was zero, then we need to disable
                    // everything to reflect this fact.
                    ClearGroupDetails();

                    // Controls
                    btnGenID.Enabled = false;
                    txtGroupId.Enabled = false;

                    // Buttons
                    gs = RecordStatus.Clean;
                    btnGroupSave.Enabled = false;
                    btnGroupDelete.Enabled = false;

                    groupDirty = GetGroupString();
                }

                btnCancelGroup.SendToBack();
            }
        }
        #endregion

        #region Grid Support
        private void dgvUsers_SelectionChanged(object sender, EventArgs e)
        {
            CheckForNewSelection();
        }

        /// <summary>
        /// Decides whether to load the current row: an unchanged row, or no selection at all, just
        /// reloads; a changed row reloads freely only when all three panes are Clean and otherwise
        /// asks first.
        /// </summary>
        private void CheckForNewSelection()
        {
            if (dgvUsers.SelectedRows.Count > 0)
            {
                if (dgvUsers.CurrentCellAddress.Y != lstUsersCurIndex)
                {
                    // A pane still marked New is treated as Clean when exactly one row is
                    // selected, so a new record that was never saved does not block the move.
                    if (us == RecordStatus.New && dgvUsers.SelectedRows.Count == 1)
                    {
                        us = RecordStatus.Clean;
                    }

                    if (gs == RecordStatus.New && dgvUsers.SelectedRows.Count == 1)
                    {
                        gs = RecordStatus.Clean;
                    }

                    if (ms == RecordStatus.New && dgvUsers.SelectedRows.Count == 1)
                    {
                        ms = RecordStatus.Clean;
                    }

                    if (gs == RecordStatus.Clean && us == RecordStatus.Clean && ms == RecordStatus.Clean)
                    {
                        CleanRecords();
                        UpdateSelectedUser();
                    }
                    else
                    {
                        // Yes discards and loads the new row; No or Cancel puts the selection back
                        // on the remembered row.
                        if (MessageBox.Show("There are unsaved changes pending. Would you like to discard" +
                            " these changes and continue?", "Changes have not been saved!",
                            MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                        {
                            CleanRecords();
                            UpdateSelectedUser();
                        }
                        else
                        {
                            // The handler is detached while the old row is reselected; without
                            // this, the reselect would fire SelectionChanged and run this method
                            // again.
                            dgvUsers.SelectionChanged -= new EventHandler(dgvUsers_SelectionChanged);
                            // A remembered index below 0 (after a refresh or delete) leaves the
                            // new selection in place.
                            if (lstUsersCurIndex >= 0)
                            {
                                dgvUsers.Rows[lstUsersCurIndex].Selected = true;
                            }
                            dgvUsers.SelectionChanged += new EventHandler(dgvUsers_SelectionChanged);
                        }
                    }
                }
                else
                {
                    CleanRecords();
                    UpdateSelectedUser();
                }
            }
            else
            {
                CleanRecords();
                UpdateSelectedUser();
            }
        }

        // Sorts the datagridview and the dataview if a column heading is clicked
        private void dgvUsers_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // One direction toggle serves all columns, so a click on another column keeps
            // alternating instead of starting from ascending.
            if (csd == CustomSortDirection.ASC)
            {
                // Sort descending
                csd = CustomSortDirection.DESC;
            }
            else
            {
                // Sort ascending
                csd = CustomSortDirection.ASC;
            }

            // Sort user type then the header clicked
            dvUsers.Sort = String.Format("{0}, {1} {2}", COL_KEY_TYPE, dgvUsers.Columns[e.ColumnIndex].Name, csd);
        }

        enum CustomSortDirection
        {
            ASC,
            DESC
        }

        #endregion

        #region Buttons
        /// <summary>
        /// Used to refresh the user/group/multigroup list
        /// </summary>
        private void btnRefreshList_ButtonClick(object sender, EventArgs e)
        {
            // Does nothing while splitContainer1 is disabled; otherwise it forgets the remembered
            // row and clears the search text so the reloaded list is complete and any row counts
            // as new.
            if (splitContainer1.Enabled)
            {
                lstUsersCurIndex = -1;
                txtSearch.Text = "";
                FormLoadUsers();
            }
        }
        #endregion

        #region UserKernel Record Support
        private void cbEmi_CheckedChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        /// <summary>
        /// The multigroup ID box is usable only when "use" is checked, and the emergency revert
        /// "use multigroup" option depends on it too.
        /// </summary>
        private void rbMultigroupIdNone_CheckedChanged(object sender, EventArgs e)
        {
            txtUserMultigroupId.Enabled = rbMultigroupIdUse.Checked;

            rbEmergencyRevertUseMultigroup.Enabled = rbMultigroupIdUse.Checked;
            // If the multigroup option turns off while it is the checked revert choice, the revert
            // falls back to None so no checked option is disabled.
            if (!rbEmergencyRevertUseMultigroup.Enabled && rbEmergencyRevertUseMultigroup.Checked)
            {
                rbEmergencyRevertNone.Checked = true;
            }

            if (!rbMultigroupIdUse.Checked)
            {
                // Clear the error
                userRegError.SetError(txtUserMultigroupId, "");
            }

            CheckUserDirty();
        }

        private void rbEmergencyRevertUse_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for the emergency revert group box: enabled only when its option is
            // checked, and its error is cleared when it is not.
            txtUserEmergencyRevertGroup.Enabled = rbEmergencyRevertUse.Checked;

            if (!rbEmergencyRevertUse.Checked)
            {
                // Clear the error
                userRegError.SetError(txtUserEmergencyRevertGroup, "");
            }

            CheckUserDirty();
        }

        private void txtUserEmergencyRevertGroup_TextChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }

        private void txtUserEmergencyRevertGroup_Validating(object sender, CancelEventArgs e)
        {
            ValUserEmergencyRevertGroup();
        }

        /// <summary>
        /// Validates user emergency Revert group is not None, Multigroup, or a valid Multigroup/Group
        /// </summary>
        private bool ValUserEmergencyRevertGroup()
        {
            // Short-circuits in order: None or Multigroup pass at once, and only otherwise is the
            // typed ID checked, which is also the only case that updates the error provider.
            return rbEmergencyRevertNone.Checked || rbEmergencyRevertUseMultigroup.Checked || VerifyExistingGroupOrMultigroup();
        }
        /// <summary>
        /// Function to validate user emergency revert return true if group ID already exist in registry 
        /// otherwise false
        /// </summary>
        private bool VerifyExistingGroupOrMultigroup()
        {
            TextBox txtGroup = txtUserEmergencyRevertGroup;
            bool blnGroupFound = false;
            int groupID = 0;

            // Example: text "12" passes the parse and is searched for; "abc" sets the number error
            // and returns false without searching.
            if (int.TryParse(txtGroup.Text, out groupID))
            {
                // Linear scan over all loaded records; user records are skipped, so an ID held
                // only by a user does not count.
                foreach (MelderiaUnitRecord item in allUsers.Values)
                {
                    if (item.GetRecordType() == (int)RecordType.MultiGroup ||
                    item.GetRecordType() == (int)RecordType.Group)
                    {
                        if (item.Id == groupID)
                        {
                            blnGroupFound = true;
                            break;
                        }
                    }
                }

                if (blnGroupFound)
                {
                    // Clear the error if it has been previously set
                    userRegError.SetError(txtGroup, "");
                }
                else
                {
                    // A number that matches no group or multigroup ID sets this error and returns
                    // false.
                    userRegError.SetError(txtGroup, "Error: Group/Multigroup ID must already exist.");
                }
            }
            else
            {
                userRegError.SetError(txtGroup, "Error: Value must be a number.");
            }

            return blnGroupFound;
        }

        private void rbEmergencyRevertUseMultigroup_CheckedChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }

        private void rbEmergencyRevertNone_CheckedChanged(object sender, EventArgs e)
        {
            CheckUserDirty();
        }
        #endregion

        private void FormClose()
        {
            if (this.InvokeRequired)
            {
                // Called off the UI thread, it queues itself with BeginInvoke and returns at once;
                // the queued call then runs Close on the UI thread.
                this.BeginInvoke(new MethodInvoker(FormClose));
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Fetches the user by ID and merges the fetched copy into the shown record; replies of
        /// another type or with no records leave the record unchanged.
        /// </summary>
        private void UserRecordHasChangedFromXRT(MelderiaSu user)
        {
            // Since the timestamp has changed we need to get the new information.
            NnmTrans transaction = new NnmTrans(c);
            NnmGetUser message = new NnmGetUser();
            message.RecordType = (int)RecordType.User;
            message.Id = user.Id;
            MelderiaNetMsg response = transaction.SendWait(message);

            if (response is NnmUserReturn)
            {
                // Only the first parsed record is used, and the direct cast expects it to be a
                // MelderiaSu.
                List<MelderiaUnitRecord> recs = MelderiaUnitRecord.ParseRecords(((NnmUserReturn)response).recs);
                if (recs.Count > 0)
                {
                    MelderiaSu newUser = (MelderiaSu)recs[0];
                    if (newUser != null)
                    {
                        // Update the timestamp so we can save this record correctly.
                        user.TimeStamp = newUser.TimeStamp;

                        // Only update text values that might have changed.
                        UpdateUserDetails(newUser);
                    }
                }
            }
        }

        /// <summary>
        /// Same fetch and merge as the user version, requesting RecordType.Group and casting the
        /// first record to MelderiaGroup.
        /// </summary>
        private void GroupRecordHasChangedFromXRT(MelderiaGroup group)
        {
            // Since the timestamp has changed we need to get the new information.
            NnmTrans transaction = new NnmTrans(c);
            NnmGetUser message = new NnmGetUser();
            message.RecordType = (int)RecordType.Group;
            message.Id = group.Id;
            MelderiaNetMsg response = transaction.SendWait(message);

            if (response is NnmUserReturn)
            {
                List<MelderiaUnitRecord> recs = MelderiaUnitRecord.ParseRecords(((NnmUserReturn)response).recs);
                if (recs.Count > 0)
                {
                    MelderiaGroup newGroup = (MelderiaGroup)recs[0];
                    if (newGroup != null)
                    {
                        // Update the timestamp so we can save this record correctly.
                        group.TimeStamp = newGroup.TimeStamp;

                        // Only update text values that might have changed.
                        UpdateGroupDetails(newGroup);
                    }
                }
            }
        }

        /// <summary>
        /// Same fetch and merge flow, sending RecordType.Group with the multigroup's Id and casting
        /// the first parsed record to MelderiaPrimaryGroup; SaveNewMultiGroup calls it right after
        /// a create.
        /// </summary>
        private void MultiGroupRecordHasChangedFromXRT(MelderiaPrimaryGroup multiGroup)
        {
            // Since the timestamp has changed we need to get the new information.
            NnmTrans transaction = new NnmTrans(c);
            NnmGetUser message = new NnmGetUser();
            message.RecordType = (int)RecordType.Group;
            message.Id = multiGroup.Id;
            MelderiaNetMsg response = transaction.SendWait(message);

            if (response is NnmUserReturn)
            {
                List<MelderiaUnitRecord> recs = MelderiaUnitRecord.ParseRecords(((NnmUserReturn)response).recs);
                if (recs.Count > 0)
                {
                    MelderiaPrimaryGroup newMultiGroup = (MelderiaPrimaryGroup)recs[0];
                    if (newMultiGroup != null)
                    {
                        // Update the timestamp so we can save this record correctly.
                        multiGroup.TimeStamp = newMultiGroup.TimeStamp;

                        // Only update text values that might have changed.
                        UpdateMultiGroupDetails(newMultiGroup);
                    }
                }
            }
        }

        /// <summary>
        /// This function will set the menu to enable or disable the item's accordingly.
        /// </summary>
        /// <param name="isEnable"></param>
        private void SetMainMenu(bool isEnable)
        {
            // When there is no MDI parent, or it is no IMainFrm, the menu is left alone.
            IMainFrm main = MdiParent as IMainFrm;
            if (main != null)
            {
                // isEnable is passed on unchanged; the MDI parent decides what it does to its
                // menu.
                main.ToggleMainMenuStatePreserveX(isEnable);
            }
        }
    }
}
