/*
 * Validates and saves the registry editor's user, group and multigroup fields, then keeps the
 * local record cache and grid in step with the server. Each field validator sets or clears a
 * marker on the shared userRegError and returns true when the value passes. Save routines run
 * those checks, branch on the tab's RecordStatus (New, Dirty, Clean) and send a create, save or
 * delete message through NnmTrans.SendWait, then react to an ACK, a NAK reason code or a missing
 * reply. After a server success, UpdateDataRecords refreshes allUsers, the per-type totals and
 * dtUsers, and a fresh Get*String snapshot is stored so the Check*Dirty methods can compare later
 * edits against it. Create routines ask before discarding pending edits, reset all three tabs
 * through CleanRecords and stamp the ID box's Tag with the current Unix time, which
 * UpdateUserModel later reads as the record time stamp.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NnmMessaging;
using NnmMessaging.Connections;
using NnmMessaging.Util;

namespace SollaTra.UserReg
{
    public partial class UserRegForm : Form, IForceClose
	{
        /// <summary>
        /// Check valid value of Serial Number in Create User Dialog.
        /// </summary>
        /// <returns></returns>
        private bool ValEsn()
        {
            // Starts as valid; the loop below sets it on the first character that breaks its
            // position's rule and then stops.
            bool invalid = false;
            // Clears any earlier marker, so a passing value shows no warning.
            userRegError.SetError(txtEsn, "");
            // Tracks which position of the serial the current character occupies; it starts at
            // APC1 and is advanced with ++ after each character, so positions follow the enum's
            // declared order.
            SerialNumberCharacter serialNumberCharacter = SerialNumberCharacter.APC1;
            // The trimmed text is written back to the box, so surrounding spaces are removed from
            // the saved serial even when the format check fails.
            txtEsn.Text = txtEsn.Text.Trim();
            //Validation according to serial number format
            if (txtEsn.TextLength == 10)
            {
                // Only a length of exactly 10 after trimming is checked character by character;
                // any other length, including empty, is invalid outright.
                foreach (char c in txtEsn.Text)
                {
                    // The char is taken as its UTF-16 code, so the ranges below are ASCII codes
                    // and any non-ASCII character falls outside all of them.
                    int ascCharNumber = c;
                    switch (serialNumberCharacter)
                    {
                        case SerialNumberCharacter.APC1:
                        case SerialNumberCharacter.APC2:
                        case SerialNumberCharacter.APC3:
                            // Positions APC1 to APC3 accept only the digits 0 to 9 (codes 48 to
                            // 57).
                            if (ascCharNumber < 48 || ascCharNumber > 57)
                                invalid = true;
                            break;
                        case SerialNumberCharacter.PLANTCODE:
                            // PLANTCODE accepts one uppercase letter A to Z (65 to 90); a
                            // lowercase letter fails, which is why the message calls the serial
                            // case sensitive.
                            if (ascCharNumber < 65 || ascCharNumber > 90)
                                invalid = true;
                            break;
                        case SerialNumberCharacter.YEAR:
                        case SerialNumberCharacter.MONTH:
                            // YEAR and MONTH accept uppercase A to H, J to N or P to Z: a
                            // character is invalid only when it misses all three ranges, so I (73)
                            // and O (79) are rejected.
                            if (ascCharNumber < 65 || ascCharNumber > 72)
                                if (ascCharNumber < 74 || ascCharNumber > 78)
                                    if (ascCharNumber < 80 || ascCharNumber > 90)
                                        invalid = true;
                            break;
                        case SerialNumberCharacter.SN1:
                        case SerialNumberCharacter.SN2:
                        case SerialNumberCharacter.SN3:
                        case SerialNumberCharacter.SN4:
                            if (ascCharNumber < 48 || ascCharNumber > 57)
                                if (ascCharNumber < 65 || ascCharNumber > 72)
                                    if (ascCharNumber < 74 || ascCharNumber > 78)
                                        if (ascCharNumber < 80 || ascCharNumber > 90)
                                            invalid = true;
                            break;
                    }
                    // Stops at the first failure, because one bad character already decides the
                    // result.
                    if (invalid) break;
                    // Moves to the next position. With the message's sample 037TJA4890 and enum
                    // values in the order of the case labels, 0, 3 and 7 pass APC1 to APC3, T
                    // passes PLANTCODE, J and A pass YEAR and MONTH, and 4, 8, 9 and 0 pass SN1 to
                    // SN4.
                    serialNumberCharacter++;
                }
            }
            else
                invalid = true;
            // The warning is attached only on failure; SaveUser uses the false result to ask
            // whether to save the serial anyway.
            if (invalid)
                userRegError.SetError(txtEsn, "Warning: Incorrect Format for serial number.\nExample: 037TJA4890\n\nNote: Serial Number is case sensitive.");
            return !invalid;
        }
        private void txtGroupAlias_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The result is dropped and e.Cancel is left unchanged, so focus can still leave the
            // box; the marker set by the validator is the only feedback.
            ValGroupAlias();
        }

        private void CheckGroupDirty()
        {                         
            // A New record stays New whatever is typed, so only a loaded record moves between
            // Clean and Dirty.
            if (gs != RecordStatus.New)
            {
                // groupDirty holds the field snapshot taken when the record was loaded or last
                // saved; any difference from the current fields marks the record Dirty.
                if (groupDirty != GetGroupString())
                {
                    gs = RecordStatus.Dirty;
                    btnGroupSave.Enabled = true;
                    // Delete is disabled while edits are pending, so a record can only be deleted
                    // from its saved state.
                    btnGroupDelete.Enabled = false;
                }
                else
                {
                    gs = RecordStatus.Clean;
                    // Returning to Clean also locks the ID box, because an existing record's ID is
                    // not edited here.
                    txtGroupId.Enabled = false;
                    btnGroupSave.Enabled = false;
                    btnGroupDelete.Enabled = true;
                }
            }
        }

        private void CheckUserDirty()
        {
            if (us != RecordStatus.New)
            {
                // Uses the same snapshot comparison as groups, this time against userDirty.
                if (userDirty != GetUserString())
                {
                    us = RecordStatus.Dirty;
                    btnUserSave.Enabled = true;
                    btnUserDelete.Enabled = false;
                }
                else
                {
                    us = RecordStatus.Clean;
                    txtUserId.Enabled = false;
                    btnUserSave.Enabled = false;
                    btnUserDelete.Enabled = true;
                }
            }
            // CheckAllOptions runs on every call, including for a New record, after the save and
            // delete buttons have been set.
            CheckAllOptions();
        }

        private void CheckMultiDirty()
        {
            if (ms != RecordStatus.New)
            {
                // Compares against the multigroup snapshot in multiDirty; the rules are the same
                // as in CheckGroupDirty.
                if (multiDirty != GetMultiString())
                {
                    ms = RecordStatus.Dirty;
                    btnMultiSave.Enabled = true;
                    btnMultiDelete.Enabled = false;
                }
                else
                {
                    ms = RecordStatus.Clean;
                    txtMultiGroupId.Enabled = false;
                    btnMultiSave.Enabled = false;
                    btnMultiDelete.Enabled = true;
                }
            }
        }

        private bool ValGroupAlias()
        {
            bool invalid = false;
            // TextLength counts characters: 255 passes, 256 fails, and an empty alias is accepted.
            if (txtGroupAlias.TextLength > 255)
            {
                userRegError.SetError(txtGroupAlias,
                    "Error: Alias can not be more than 255 characters.\n\n" +
                    "Current character count: " + txtGroupAlias.TextLength);
                invalid = true;
            }
            else
            {
                userRegError.SetError(txtGroupAlias, "");
            }
            return !invalid;
        }

        private bool ValMultiGroupAlias()
        {

            bool invalid = false;
            // Applies the same 255-character limit as the group alias to the multigroup alias box.
            if (txtMultiAlias.TextLength > 255)
            {
                userRegError.SetError(txtMultiAlias,
                    "Error: Alias can not be more than 255 characters.\n\n" +
                    "Current character count: " + txtMultiAlias.TextLength);
                invalid = true;
            }
            else
            {
                userRegError.SetError(txtMultiAlias, "");
            }
            return !invalid;
        }

        private void txtGroupId_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValGroupId();
        }
        /// <summary>
        /// Validation Radio ID for a Group
        /// Check the number from 1 to 16,776,350 
        /// </summary>
        /// <returns></returns>
        private bool ValGroupId()
        {
            // Passes the label's text and the ID box to CheckIntRanges with bounds 1 and 16776351;
            // the upper argument is one above the largest ID named in the summary.
            return CheckIntRanges(label11.Text, txtGroupId, 1, 16776351u);
        }

        /// <summary>
        /// Validation Radio ID for a Multigroup
        /// Check the number from 1 to 16,776,350 
        /// </summary>
        /// <returns></returns>
        private bool ValMultiGroupId()
        {
            // Multigroup IDs use the same bounds as group IDs.
            return CheckIntRanges(label18.Text, txtMultiGroupId, 1, 16776351u);
        }

        // Check if the id is a string
        // Check if the id exists
        private bool ValUniqueGroupId(TextBox t)
        {
            int key;
            bool invalid = false;
            // Text that does not parse as an int skips the scan, so this check returns true.
            if (int.TryParse(t.Text, out key))
            {
                // Groups (type 2) and multigroups (type 3) share one ID space: a new ID clashes
                // with either kind, while a user record (type 1) with the same number does not.
                foreach (MelderiaUnitRecord ur in allUsers.Values)
                {
                    // 2: group, 3: multigroup
                    if (ur.GetRecordType() == 2 ||
                        ur.GetRecordType() == 3)
                    {
                        if (ur.Id == key)
                        {
                            invalid = true;
                            break;
                        }
                    }
                }
            }
            // The marker is set only on a clash and is not cleared when the ID is unique; it is
            // placed on txtGroupId.
            if (invalid)
                userRegError.SetError(txtGroupId, "Error: Group/Multigroup ID already exists. Please provide a unique ID.");
            
            return !invalid;
        }

        private bool ValUniqueMultiGroupId(TextBox t)
        {
            int key;
            bool invalid = false;
            // Uses the same shared group and multigroup ID space as ValUniqueGroupId; here the
            // marker goes on txtMultiGroupId.
            if (int.TryParse(t.Text, out key))
            {
                foreach (MelderiaUnitRecord ur in allUsers.Values)
                {
                    // 2: group, 3: multigroup
                    if (ur.GetRecordType() == 2 ||
                        ur.GetRecordType() == 3)
                    {
                        if (ur.Id == key)
                        {
                            invalid = true;
                            break;
                        }
                    }
                }
            }
            if (invalid)
                userRegError.SetError(txtMultiGroupId, "Error: Group/Multigroup ID already exists. Please provide a unique ID.");

            return !invalid;
        }

        private void txtGroupNotes_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValGroupNotes();
        }
        /// <summary>
        /// Validation the number of notes
        /// 1,025 Character Max
        /// </summary>
        /// <returns></returns>
        private bool ValGroupNotes()
        {
            bool invalid = false;
            // 1025 characters pass and 1026 fail, matching the limit quoted in the message.
            if (txtGroupNotes.TextLength > 1025)
            {
                userRegError.SetError(txtGroupNotes,
                    "Error: Notes can not be more than 1,025 characters.\n\n" +
                    "Current character count: " + txtGroupNotes.TextLength);
                invalid = true;
            }
            else
            {
                userRegError.SetError(txtGroupNotes, "");
            }
            return !invalid;
        }

        private bool ValMultiGroupNotes()
        {
            bool invalid = false;
            // Applies the same 1025-character limit to the multigroup notes box.
            if (txtMultiNotes.TextLength > 1025)
            {
                userRegError.SetError(txtMultiNotes,
                    "Error: Notes can not be more than 1,025 characters.\n\n" +
                    "Current character count: " + txtMultiNotes.TextLength);
                invalid = true;
            }
            else
            {
                userRegError.SetError(txtMultiNotes, "");
            }
            return !invalid;
        }

        private void txtMultigroupId_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // As with the other handlers, the result is dropped and focus is not held.
            ValUserMultiGroupId();
        }

        /// <summary>
        /// Multigroup validation:
        /// Check if the id is a string
        /// Check if the id exists
        /// </summary>
        /// <returns></returns>
        private bool ValUserMultiGroupId()
        {
            // With None chosen, the ID box is ignored and the check passes without touching its
            // marker; otherwise the ID must name an existing multigroup.
            return rbMultigroupIdNone.Checked || VerifyExistingMultigroup();
        }

        private bool VerifyExistingMultigroup()
        {
            TextBox txtMultigroupId = txtUserMultigroupId;

            bool found = false;
            int key = 0;
            // There are three outcomes: text that is not a number sets a number error, a number
            // with no type 3 record sets an existence error, and a match clears the marker. Only
            // type 3 counts, so a group ID (type 2) is rejected.
            if (int.TryParse(txtMultigroupId.Text, out key))
            {
                foreach (MelderiaUnitRecord ur in allUsers.Values)
                {
                    // 3: multigroup
                    if (ur.GetRecordType() == 3 && ur.Id == key)
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    userRegError.SetError(txtMultigroupId, "");
                }
                else
                {
                    userRegError.SetError(txtMultigroupId, "Error: Multigroup ID must already exist.");
                }
            }
            else
            {
                userRegError.SetError(txtMultigroupId, "Error: Value must be a number.");
            }

            // found stays false for unparsable text, so both error paths return false.
            return found;
        }

        private void txtUserAlias_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValUserAlias();
        }

        private bool ValUserAlias()
        {
            bool invalid = false;
            // Uses the same 255-character alias limit as groups and multigroups.
            if (txtUserAlias.TextLength > 255)
            {
                userRegError.SetError(txtUserAlias,
                    "Error: Alias can not be more than 255 characters.\n\n" +
                    "Current character count: " + txtUserAlias.TextLength);
                invalid = true;
            }
            else
            {
                userRegError.SetError(txtUserAlias, "");
            }
            return !invalid;
        }

        private void txtUserId_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValUserId();
        }
        /// <summary>
        /// Validation Radio ID for a User
        /// Check if it is a number between 1 to 16,776,350. 
        /// </summary>
        /// <returns></returns>
        private bool ValUserId()
        {
            // User IDs use the same bounds, 1 and 16776351, as groups, with label2's text passed
            // along.
            return CheckIntRanges(label2.Text, txtUserId, 1, 16776351u);
        }

        // Check if the id is a string
        // Check if the id exists
        private bool ValUniqueUserId()
        {
            int key;
            bool invalid = false;
            // Only user records (type 1) are compared, so a user may share a number with a group
            // or multigroup.
            if (int.TryParse(txtUserId.Text, out key)) 
            {
                foreach (MelderiaUnitRecord ur in allUsers.Values)
                {
                    // 1: user
                    if (ur.GetRecordType() == 1 && ur.Id == key)
                    {
                        invalid = true;
                        break;
                    }
                }
            }
            // As in the group check, the marker is set on a clash but not cleared otherwise.
            if (invalid)
                userRegError.SetError(txtUserId, "Error: User ID already exists. Please provide a unique User ID.");

            return !invalid;
        }

        private void txtUserNotes_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValUserNotes();
        }
        /// <summary>
        /// Validation the number of notes
        /// 1,025 Character Max
        /// </summary>
        /// <returns></returns>
        private bool ValUserNotes()
        {
            bool invalid = false;
            // Uses the same 1025-character notes limit as groups.
            if (txtUserNotes.TextLength > 1025)
            {
                userRegError.SetError(txtUserNotes,
                    "Error: Notes can not be more than 1,025 characters.\n\n" +
                    "Current character count: " + txtUserNotes.TextLength);
                invalid = true;
            }
            else
            {
                userRegError.SetError(txtUserNotes, "");
            }
            return !invalid;
        }

        // Check for a valid priority
        private bool ValPriority()
        {
            bool invalid = false;
            // A null SelectedItem means no priority was chosen; any chosen item passes, because
            // its value is not inspected.
            if (cmbPriority.SelectedItem == null)
            {
                userRegError.SetError(cmbPriority, "Error: Priority for user must be set.");
                invalid = true;
            }
            else
            {
                userRegError.SetError(cmbPriority, "");
            }
            return !invalid;
        }

        // Check for a valid priority
        private bool ValGroupPriority()
        {
            bool invalid = false;
            // Same rule for the group priority box.
            if (cmbGroupPriority.SelectedItem == null)
            {
                userRegError.SetError(cmbGroupPriority, "Error: Priority for Group must be set.");
                invalid = true;
            }
            else
            {
                userRegError.SetError(cmbGroupPriority, "");
            }
            return !invalid;
        }

        // Check for a valid priority
        private bool ValMultiPriority()
        {
            bool invalid = false;
            // Same rule for the multigroup priority box.
            if (cmbMultiPriority.SelectedItem == null)
            {
                userRegError.SetError(cmbMultiPriority, "Error: Priority for Multigroup must be set.");
                invalid = true;
            }
            else
            {
                userRegError.SetError(cmbMultiPriority, "");
            }
            return !invalid;
        }

        /// <summary>
        /// Pressing Create Button
        /// Create a New User
        /// </summary>
        private void CreateUser()
        {
            // Restores a minimized window first, so the prompt and the detail panel are visible.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            // && binds tighter than ||, so the prompt appears only when at least one of the three
            // tabs is not Clean; No and Cancel both leave the pending edits as they are.
            if (gs == RecordStatus.Clean && us == RecordStatus.Clean && ms == RecordStatus.Clean ||
                (DialogResult.Yes == MessageBox.Show("There are unsaved changes pending. Would you like to discard these changes and continue?",
                    "Changes have not been saved!",
                    MessageBoxButtons.YesNoCancel)))
            {
                pnlUserDetails.Enabled = true;
                // CleanRecords resets all tabs to Clean and disables their ID boxes, which is what
                // discards the pending edits; ClearUserDetails then re-enables txtUserId, so this
                // order matters.
                CleanRecords();
                ClearUserDetails();
                ViewUserDetails();

                // Pre-fills the lowest unused user number.
                txtUserId.Text = GenNewUserId();
                // The Tag holds the creation time as a Unix time stamp; UpdateUserModel casts it
                // to ulong and copies it into the record's TimeStamp.
                txtUserId.Tag = DateTimeHelper.DateTimeToUnixTimestamp(DateTime.UtcNow);
                txtUserId.Enabled = true;
                // Selects the last priority item; on an empty list this is index -1, which leaves
                // nothing selected and makes ValPriority fail.
                cmbPriority.SelectedIndex = cmbPriority.Items.Count - 1;
                cbEmi.Checked = true;

                // Set after CleanRecords so the New state survives; CheckUserDirty leaves a New
                // record alone.
                us = RecordStatus.New;
                btnUserSave.Enabled = true;
                btnCancelUser.BringToFront();

                // The snapshot is taken after all defaults are filled in, so the defaults alone do
                // not count as edits.
                userDirty = GetUserString();
                txtUserId.Focus();
            }
        }

        private void btnUserCreate_Click(object sender, EventArgs e)
        {
            CreateUser();
        }
        /// <summary>
        /// Genrate a unique ID for a new user
        /// </summary>
        private string GenNewUserId()
        {
            // Tries 1, 2, 3 and so on until the key SU_n is absent from allUsers; with SU_1 and
            // SU_2 present it returns "3". Only that key form is looked up.
            int candidateId = 1;
            bool dirty;

            do
            {
                dirty = false;
                if (allUsers.ContainsKey("SU_" + candidateId))
                {
                    dirty = true;
                    candidateId++;
                }
            } while (dirty);

            return candidateId.ToString();
        }
        private void ClearUserDetails()
        {
            txtUserId.Clear();
            txtUserAlias.Clear();
            txtUserNotes.Clear();
            // RecordStatus true is the enabled state; UpdateUserModel stores its negation through
            // SetDisabled.
            lblUserRecordStatus.RecordStatus = true;

            txtEsn.Clear();

            txtUserMultigroupId.Clear();
            // Choosing None lets ValUserMultiGroupId pass with the ID box empty.
            rbMultigroupIdNone.Checked = true;

            // Assigns a boxed int 0 as the selected item; CreateUser then replaces the selection
            // with the last item.
            cmbPriority.SelectedItem = (object)0;

            cbGps.Checked = false;
            cbText.Checked = false;
            cbSwa.Checked = false;
            cbSwt.Checked = false;
            cbPci.Checked = false;
            cbPcr.Checked = false;
            cbMci.Checked = false;
            cbCai.Checked = false;
            cbRci.Checked = false;
            cbRmi.Checked = false;
            cbRmr.Checked = false;
            cbDi.Checked = false;
            cbDr.Checked = false;
            cbEi.Checked = false;
            cbEr.Checked = false;
            // cbEmi is the only option that defaults to checked, which matches CreateUser.
            cbEmi.Checked = true;
            rbEmergencyRevertNone.Checked = true;

            cbSelectAll.Checked = false;

            txtUserId.Enabled = true;
        }
        private void btnUserSave_Click(object sender, EventArgs e)
        {
            // Refuses a second save within 5000 ms of lastClickedSaveBtnTime. Both values are
            // milliseconds counted from DateTime.Now ticks, so a stamp taken 3000 ms ago gives
            // 3000 and the save is refused.
            if (CheckSaveRecordInterval(lastClickedSaveBtnTime) <= 5000d)
            {
                MessageBox.Show(this, "The previous Save to this record is still being processed. Please wait a few seconds and try again.");
                return;
            }
            SaveUser();
            // SaveExistUser reads this flag during SaveUser, so the value set before the click
            // decides whether the disable command is sent; the reset only affects later saves.
            ignoreSendDisableCommand = false;
            isClickSaveButton = true;
        }
        private double CheckSaveRecordInterval(double rt)
        {
            double savedTime = 0.0;
            // Converts the current local time's ticks to milliseconds from DateTime's zero point;
            // rt must be on the same scale for the difference to mean elapsed time.
            TimeSpan ts = new TimeSpan(System.DateTime.Now.Ticks);
            double curtime = ts.TotalMilliseconds;
            savedTime = curtime - rt;

            return savedTime;
        }
        /// <summary>
        /// Pressing Save Button
        /// </summary>
        private void SaveUser()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            //Validate the Data. Check the Data of text Box
            if (CheckForUserErrors())
            {
                // || short-circuits: a well-formed serial saves without asking, and a malformed
                // one prompts; only Yes continues, while No and Cancel stop the save.
                if (ValEsn() ||
                    (DialogResult.Yes ==
                        MessageBox.Show(
                            //Message when the format of Serial Number is incorrect
                            "The Serial Number you entered does not conform to GARLEVIK Serial Number format. Do you want to save it anyway?",
                            "Warning!",
                            MessageBoxButtons.YesNoCancel))
                   )
                {
                    // A New record first has its ID checked for uniqueness against the local cache
                    // before the create message is sent; a Dirty record is saved over the server
                    // copy; a Clean record has nothing to send.
                    if (us == RecordStatus.New)
                    {
                        // Check the uniqueness of Radio ID, save the New user
                        if (ValUniqueUserId())
                            SaveNewUser();
                    }
                    else if (us == RecordStatus.Dirty)
                    {
                        SaveExistUser();
                    }
                    else
                    {
                        MessageBox.Show("There is no data to save.");
                    }
                }
            }
        }
        /// <summary>
        /// 1. Check if the User Record has changed
        /// 2. Save the Updated User
        /// 3. Check the response of MelderiaSer
        /// </summary>
        private void SaveExistUser()
        {
            // Update user model
            UpdateUserModel();
            // step 1
            // Check if the record has been changed
            if (!UserRecordHasChanged(user) ||
                MessageBox.Show("Record has been modified by another user. Do you want to overwrite the changes?",
                "Record Modified!",
                MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                // step 2
                // Save the updated user
                user.TimeStamp = (ulong)(txtUserId.Tag);
                // The request is built from the user object that UpdateUserModel rebuilt above, so
                // the UI fields as they stand now are what gets saved.
                NnmSaveUser saveUser = new NnmSaveUser(user);
                NnmTrans trans = new NnmTrans(c);
                // The reply decides what follows: null means no reply, NnmNak carries a reason
                // code, and any other reply counts as success.
                MelderiaNetMsg returnMsg = trans.SendWait(saveUser);

                // step 3
                // Check the response of MelderiaSer
                if (returnMsg == null)
                {
                    if (MessageBox.Show("Failure saving user. Retry?", "Error", MessageBoxButtons.RetryCancel)
                         == DialogResult.Retry)
                    {
                        // Retry re-enters SaveUser, which runs every validation and the overwrite
                        // check again before sending.
                        SaveUser();
                    }
                }
                else
                {
                    //MelderiaSer returns NAK
                    if (returnMsg is NnmNak)
                    {
                        // Record has been modified
                        if (((NnmNak)returnMsg).NakReasonCode == 3)
                        {
                            //Msg to notice of Record updated
                            MessageBox.Show(this, "This Radio ID has been changed by another user. Please refresh your user registry.", "Error", MessageBoxButtons.OK);
                            // Reason 3 is reported as a change by another user, reason 1 as a
                            // deletion, and other codes as a general failure; every NAK leaves the
                            // cache and the dirty state unchanged.
                            return;
                        }
                        //Record has been deleted.
                        else if (((NnmNak)returnMsg).NakReasonCode == 1)
                        {
                            //Msg to noitce that the record has been deleted already.
                            MessageBox.Show(this, "This Radio ID has been deleted by another user. Please refresh your user registry.", "Error", MessageBoxButtons.OK);
                            return;
                        }
                        else
                        {
                            //Msg to notice of saving failure
                            MessageBox.Show(this, "Failure creating a new user", "Error", MessageBoxButtons.OK);
                            return;
                        }
                    }
                    // step 4: update UI model
                    us = RecordStatus.Clean;
                    // Replaces the cached record and its grid row with the saved copy, after the
                    // status has been set to Clean.
                    UpdateDataRecords(user, false);
                    txtUserId.Enabled = false;
                    btnUserSave.Enabled = false;
                    btnUserDelete.Enabled = true;
                    // Takes a fresh snapshot so the saved fields now count as clean.
                    userDirty = GetUserString();
                    if (ignoreSendDisableCommand)
                    {
                        // Sends the disable command with the record's disabled flag only when
                        // ignoreSendDisableCommand is true.
                        SendDisableCommand(user.IsDisabled());
                    }

                    UserRecordHasChangedFromXRT(user);

                }
            }
        }

        //UpdateModify      bool deleteRecord: true---delete, false---update
        private void UpdateDataRecords(MelderiaUnitRecord ur, bool deleteRecord)
        {
            // Removing first keeps allUsers and the per-type totals consistent: an update removes
            // and re-adds the same key, so the counts net to zero, and a delete only removes.
            RemoveDataRecord(ur);
            if (!deleteRecord)
                AddDataRecord(ur);

            // Rows.Find looks up the row by the table's primary key, matched here against GetKey.
            DataRow drow = dtUsers.Rows.Find(ur.GetKey());
            if (drow != null)
            {
                // Update
                if (deleteRecord)
                {
                    // Delete marks the row for removal; a row still in the Added state is dropped
                    // at once.
                    drow.Delete();
                }
                else
                {
                    UpdateDataRowWithUnitRecord(ur, drow);
                    // AcceptChanges commits the edited values so the row stays Unchanged.
                    drow.AcceptChanges();
                }
            }
            // New Row
            else if (!deleteRecord)
            {
                // On an update, a key missing from the table adds a new row; deleting an absent
                // row does nothing here.
                drow = dtUsers.NewRow();
                UpdateDataRowWithUnitRecord(ur, drow);
                dtUsers.Rows.Add(drow);
            }
            // Totals are refreshed on every path, including the delete of a key that is not in the
            // table.
            UpdateDisplayedTotals();
        }

        /// <summary>
        /// Add a New User
        /// </summary>
        /// <param name="ur">New User Record</param>
        private void AddDataRecord(MelderiaUnitRecord ur)
        {

            // Add expects the key to be absent; UpdateDataRecords removes it first.
            allUsers.Add(ur.GetKey(), ur);

            // Types 1, 2 and 3 each have their own counter; any other type is stored but not
            // counted.
            switch (ur.GetRecordType())
            {
                case 1: // user
                    totalUsers++;
                    break;
                case 2: // group
                    totalGroups++;
                    break;
                case 3: // multigroup
                    totalMultiGroups++;
                    break;
            }

        }
        /// <summary>
        /// Remove a User
        /// </summary>
        /// <param name="ur">Removed User Record</param>
        private void RemoveDataRecord(MelderiaUnitRecord ur)
        {
            // An absent key is ignored, so the counters never drop for a record that was not
            // cached.
            if (allUsers.ContainsKey(ur.GetKey()))
            {
                allUsers.Remove(ur.GetKey());
                switch (ur.GetRecordType())
                {
                    case 1: // user
                        totalUsers--;
                        break;
                    case 2: // group
                        totalGroups--;
                        break;
                    case 3: // multigroup
                        totalMultiGroups--;
                        break;
                }
            }
        }
        /// <summary>
        /// Check if the Record has changed in MelderiaSer
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        private bool UserRecordHasChanged(MelderiaSu user)
        {
            bool changed = false;
            NnmTrans trans = new NnmTrans(c);
            NnmGetUser getUser = new NnmGetUser();
            // Asks the server for its copy of this ID as a type 1 record.
            getUser.RecordType = 1;
            getUser.Id = user.Id;
            MelderiaNetMsg returnMsg = trans.SendWait(getUser);
            // Any reply other than NnmUserReturn, including null or a NAK, counts as unchanged, so
            // the save goes ahead without the overwrite prompt.
            if (returnMsg is NnmUserReturn)
            {
                List<MelderiaUnitRecord> records = MelderiaUnitRecord.ParseRecords(((NnmUserReturn)returnMsg).recs);

                if (records.Count > 0)
                {
                    MelderiaSu su = (MelderiaSu)records[0];
                    // Only a strictly newer server time stamp counts as a change: local 100
                    // against server 100 is unchanged, while server 101 is changed. Only the first
                    // parsed record is compared.
                    if (su.TimeStamp > user.TimeStamp)
                        changed = true;
                }
            }

            return changed;
        }

        private void SaveNewUser()
        {
            // Update user model
            UpdateUserModel();
            // Create an instance of new user
            NnmNewUser newUser = new NnmNewUser(user);
            NnmTrans trans = new NnmTrans(c);
            // The reply type picks the branch: NnmAck is success, NnmNak is a refusal with a
            // reason code, and anything else, including null, offers a retry.
            MelderiaNetMsg returnMsg = trans.SendWait(newUser);
            //MelderiaSer returns Ack
            if (returnMsg is NnmAck)
            {
                NnmAck ack = returnMsg as NnmAck;
                if (ack == null)
                {
                    if (MessageBox.Show("Failure creating a new user. Retry?", "Error", MessageBoxButtons.RetryCancel)
                         == DialogResult.Retry)
                    {
                        SaveNewUser();
                    }
                }
                else
                {
                    // Adds the new record to the cache and grid before the selection below
                    // searches for it.
                    UpdateDataRecords(user, false);
                    txtUserId.Enabled = false;

                    // Return to Clean State
                    us = RecordStatus.Clean;
                    btnUserSave.Enabled = false;
                    txtUserId.Enabled = false;
                    btnUserDelete.Enabled = true;

                    userDirty = GetUserString();
                    // Moves the binding source to the new record's row; Find returns -1 when the
                    // key is not found, and position 0 is used instead.
                    bs.Position = bs.Find(COL_KEY, user.GetKey());
                    // If not found, it will be -1 instead of other negative value
                    if (bs.Position < 0)
                    {
                        bs.Position = 0;
                    }

                    // Highlights the grid row at the binding source's position.
                    dgvUsers.Rows[bs.Position].Selected = true;

                    UserRecordHasChangedFromXRT(user);

                }
            }
            // MelderiaSer returns Nak
            else if (returnMsg is NnmNak)
            {
                // Record has been added
                if (((NnmNak)returnMsg).NakReasonCode == 2)
                {
                    //Msg to notice of Record updated
                    MessageBox.Show(this, "This Radio ID has been added by another user. Please refresh your user registry.", "Error", MessageBoxButtons.OK);
                    // Reason 2 is reported as the ID having been added by another user; like the
                    // other NAK branches, it leaves the record New so it can be edited and saved
                    // again.
                    return;
                }
                // Max users reached or database too fragmented
                else if (((NnmNak)returnMsg).NakReasonCode == 9 ||
                         ((NnmNak)returnMsg).NakReasonCode == 14)
                {
                    //Msg to noitce that reach the max of User records or DB failure.
                    MessageBox.Show(this, "Failure creating a new user. The User Registry is full.", "Error", MessageBoxButtons.OK);
                    // Reasons 9 and 14 both produce the registry-full message.
                    return;
                }
                else
                {
                    //Msg to notice of saving failure
                    MessageBox.Show(this, "Failure creating a new user", "Error", MessageBoxButtons.OK);
                    return;
                }
            }
            else
            {
                if (MessageBox.Show("Failure creating a new user. Retry?", "Error", MessageBoxButtons.RetryCancel)
                     == DialogResult.Retry)
                {
                    // Retry calls SaveNewUser directly and skips the validation and local
                    // uniqueness check in SaveUser, but it still rebuilds user from the current
                    // fields.
                    SaveNewUser();
                }
            }
        }
        /// <summary>
        /// Update the user model according to the DropDown Menu and the UI
        /// </summary>
        private void UpdateUserModel()
        {
            // A new MelderiaSu replaces the user field on every call, so save and delete always
            // send the current UI values.
            user = new MelderiaSu();
            user.recVersion = recVersion;
            int id;
            // An ID that does not parse leaves user.Id at its default.
            if (int.TryParse(txtUserId.Text, out id))
                user.Id = id;

            // Reads the time stamp kept in the ID box's Tag, which CreateUser sets for a new
            // record.
            user.TimeStamp = (ulong)(txtUserId.Tag);

            // UserRecord v1
            user.Alias = txtUserAlias.Text;
            user.Notes = txtUserNotes.Text;
            // Record status true means enabled, so it is negated for the disabled flag.
            user.SetDisabled(!lblUserRecordStatus.RecordStatus);

            // User Identity v1
            user.SerialNo = txtEsn.Text;

            // The multigroup ID is sent only when Use is chosen and the text parses; otherwise 0
            // is stored.
            if (rbMultigroupIdUse.Checked && int.TryParse(txtUserMultigroupId.Text, out id))
            {
                user.MultiGroupId = id;
            }
            else
            {
                user.MultiGroupId = 0;
            }

            // An explicit revert group is used if chosen and numeric; the multigroup option copies
            // MultiGroupId, which is why that field is set first; otherwise the value is 0. With
            // multigroup 12 and the multigroup revert option, both fields become 12.
            if (rbEmergencyRevertUse.Checked && int.TryParse(txtUserEmergencyRevertGroup.Text, out id))
            {
                user.EmergencyRevertGroupId = id;
            }
            else if (rbEmergencyRevertUseMultigroup.Checked)
            {
                user.EmergencyRevertGroupId = user.MultiGroupId;
            }
            else
            {
                user.EmergencyRevertGroupId = 0;
            }

            // User Preferences v1
            user.Priority = GetCmbPriorityValue();
            user.SetGps(cbGps.Checked);
            user.SetText(cbText.Checked);
            user.SetSwa(cbSwa.Checked);
            user.SetSwt(cbSwt.Checked);
            user.SetPci(cbPci.Checked);
            user.SetPcr(cbPcr.Checked);
            user.SetFci(cbMci.Checked);
            user.SetCai(cbCai.Checked);
            user.SetRci(cbRci.Checked);
            user.SetRmi(cbRmi.Checked);
            user.SetRmr(cbRmr.Checked);
            user.SetDi(cbDi.Checked);
            user.SetDr(cbDr.Checked);
            user.SetEi(cbEi.Checked);
            user.SetEr(cbEr.Checked);
            user.SetEmi(cbEmi.Checked);
        }

        /// <summary>
        /// Delete the user
        /// </summary>
        private void btnUserDelete_Click(object sender, EventArgs e)
        {
            // false means the user is asked to confirm.
            DeleteUser(false);
        }
        private void DeleteUser(bool overrideConfirm)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            // The ID field must pass the range check before anything is deleted.
            if (ValUserId())
            {
                // overrideConfirm skips the question; the retry path passes true so the
                // confirmation is not asked twice.
                if (overrideConfirm || 
                    MessageBox.Show("Are you sure you want to delete this user?", "Confirm user delete", MessageBoxButtons.YesNo) ==
                        DialogResult.Yes)
                {
                    // Update user model
                    UpdateUserModel();
                    //Sending message to MelderiaSer
                    NnmDeleteUser deleteUser = new NnmDeleteUser(user);
                    NnmTrans trans = new NnmTrans(c);
                    // Only an NnmAck counts as success; null, a NAK or any other reply leads to
                    // the retry prompt, with no distinction between reason codes.
                    NnmAck ack = trans.SendWait(deleteUser) as NnmAck;
                    if (ack == null)
                    {
                        if (MessageBox.Show("Failure deleting user. Retry?", "Error", MessageBoxButtons.RetryCancel)
                             == DialogResult.Retry)
                        {
                            DeleteUser(true);
                        }
                    }
                    else
                    {
                        // Removes the record from allUsers, the totals and the grid table.
                        UpdateDataRecords(user, true);
                        ClearUserDetails();
                        //Update the UI display
                        // Return to Clean State
                        us = RecordStatus.Clean;
                        txtUserId.Enabled = false;
                        btnUserSave.Enabled = false;
                        btnUserDelete.Enabled = false;

                        userDirty = GetUserString();
                        // Clears the remembered list index before CheckForNewSelection runs.
                        lstUsersCurIndex = -1;
                        CheckForNewSelection();
                    }
                }
            }
        }

        /// <summary>
        /// Set all of the relevant controls to be made accessible to create a group
        /// </summary>
        private void CreateGroup()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            // Same discard prompt as in CreateUser.
            if (gs == RecordStatus.Clean && us == RecordStatus.Clean && ms == RecordStatus.Clean ||
                (DialogResult.Yes == MessageBox.Show("There are unsaved changes pending. Would you like to discard these changes and continue?",
                    "Changes have not been saved!",
                    MessageBoxButtons.YesNoCancel)))
            {
                // CleanRecords disables txtGroupId and ClearGroupDetails enables it again, so the
                // focus request below reaches an enabled box.
                CleanRecords();
                ClearGroupDetails();
                ViewGroupDetails();

                txtGroupId.Select();
                // btnGenID is enabled only while a new group is being created.
                btnGenID.Enabled = true;
                txtGroupId.Enabled = true;
                // Creation time stamp for the new group, using the same scheme as users.
                txtGroupId.Tag = DateTimeHelper.DateTimeToUnixTimestamp(DateTime.UtcNow);
                cmbGroupPriority.SelectedIndex = cmbGroupPriority.Items.Count - 1;

                // Set after CleanRecords so the New state is kept.
                gs = RecordStatus.New;
                btnGroupSave.Enabled = true;
                btnGroupDelete.Enabled = false;
                btnCancelGroup.BringToFront();

                // The snapshot includes the default priority, so that default alone is not an
                // edit.
                groupDirty = GetGroupString();
            }
        }

        private void CleanRecords()
        {
            // Puts all three tabs into Clean state, disables their ID boxes and save and delete
            // buttons, sends the cancel buttons behind and clears every error marker; callers must
            // set any New state afterwards.
            gs = RecordStatus.Clean;
            us = RecordStatus.Clean;
            ms = RecordStatus.Clean;

            txtUserId.Enabled = false;
            txtGroupId.Enabled = false;
            txtMultiGroupId.Enabled = false;

            btnGroupSave.Enabled = false;
            btnGroupDelete.Enabled = false;
            btnUserSave.Enabled = false;
            btnUserDelete.Enabled = false;
            btnMultiSave.Enabled = false;
            btnMultiDelete.Enabled = false;

            btnCancelUser.SendToBack();
            btnCancelGroup.SendToBack();
            btnCancelMultigroup.SendToBack();

            userRegError.Clear();
        }

        private void btnGroupCreate_Click(object sender, EventArgs e)
        {
            CreateGroup();
        }

        //clean previous displayed group data
        private void ClearGroupDetails()
        {
            txtGroupId.Clear();
            txtGroupAlias.Clear();
            txtGroupNotes.Clear();
            // RecordStatus true is the enabled state, which is the default for a new group.
            lblGroupRecordStatus.RecordStatus = true;
            txtGroupId.Enabled = true;
        }

        //generate a new unique Group ID
        private string GenNewGroupId()
        {
            // Tries IDs from 1 against groups and multigroups; each clash bumps the candidate and
            // restarts the scan. With groups 1 and 2, the passes go from 1 to 2 to 3, and "3" is
            // returned because no scan hits it.
            int id = 1;
            bool dirty;

            // Make sure the new id does not exist. 
            // This should usually be the first pass. 
            // Continue to increment until a unique id is found
            do
            {
                dirty = false;
                foreach (MelderiaUnitRecord ur in allUsers.Values)
                {
                    // 2: group, 3: multigroup
                    if (ur.GetRecordType() == 2 ||
                        ur.GetRecordType() == 3)
                    {
                        if (ur.Id == id)
                        {
                            dirty = true;
                            id++;
                            break;
                        }
                    }
                }
            } while (dirty);

            return id.ToString();
        }

        private void btnGroupSave_Click(object sender, EventArgs e)
        {
            // Same 5000 ms guard as the user save; here isClickSaveButton is set before SaveGroup,
            // the reverse of the user path.
            if (CheckSaveRecordInterval(lastClickedSaveBtnTime) <= 5000d)
            {
                MessageBox.Show(this, "The previous Save to this record is still being processed. Please wait a few seconds and try again.");
                return;
            }
            isClickSaveButton = true;
            SaveGroup();
        }
        private void SaveGroup()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            //Validate the Data. Check the Data of text Box
            if (CheckForGroupErrors())
            {
                // New groups get the local ID uniqueness check across groups and multigroups
                // before SaveNewGroup; Dirty groups go to SaveExistGroup; unlike users, there is
                // no serial-number step.
                if (gs == RecordStatus.New)
                {
                    // Check the uniqueness of Radio ID, save the New Group
                    if (ValUniqueGroupId(txtGroupId))
                        SaveNewGroup();
                }
                else if (gs == RecordStatus.Dirty)
                {
                    SaveExistGroup();
                }
                else
                {
                    MessageBox.Show("There is no data to save.");
                }
            }
        }
	}
}
