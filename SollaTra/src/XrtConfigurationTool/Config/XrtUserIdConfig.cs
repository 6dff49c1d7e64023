/*
 * Lets an operator view, add, edit and delete the user accounts held by the unit behind a
 * MelderiaConnection. When the form is shown it requests the user list, decodes the packed bytes
 * into EchoUser records and shows one ListView row per user, with the EchoUser kept in the row's
 * Tag; from then on the rows, not userList, are what gets saved. Selecting a row copies it into
 * the detail fields, and a string snapshot of those fields (userDirty) decides whether Save is
 * enabled and whether switching rows needs confirmation. Save and Delete re-encode every row and
 * send the whole list back; the last acknowledged bytes are kept as the baseline for reverting,
 * and an acknowledged change offers a reboot that sets rebootNeeded and closes the form. Version
 * thresholds disable fields and hide columns the connected unit does not support.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using NnmMessaging;
using NnmMessaging.Adcc;
using NnmMessaging.Connections;
using static NnmMessaging.Translator;
using NnmMessaging.Util;
using XrtConfigurationTool.FormUtil;
using System.Text.RegularExpressions;
using SollaTra;
using System.Text;

namespace XrtConfigurationTool.Config
{
	/// <summary>
	/// This is the  "User ID Configuration" Setting form.
	/// </summary>
	/// 
	public partial class XrtUserIdConfig : System.Windows.Forms.Form
	{
		
		/// <summary>
		/// The connection is only stored here; nothing is sent until the Shown event calls
		/// LoadUserList, so the form can appear before any network wait.
		/// </summary>
		public XrtUserIdConfig(MelderiaConnection con, MelderiaConfig config)
		{
			// The InitializeComponent() call is required for Windows Forms designer support.
			InitializeComponent();
            this.c = con;
            // Runs after InitializeComponent because it changes the Enabled state of
            // designer-created controls.
            DisableUnsupportedFields(config);
            userConfigListSorter = new ListViewColumnSorter();
            //Assign the userConfigListSorter to the ListViewItemSorter property.
            this.lstUser.ListViewItemSorter = userConfigListSorter;
		}

        /// <summary>
        /// A null config leaves every field enabled. UpdateListView repeats a version check later,
        /// using Main.XRT_VERSION, and may disable further fields.
        /// </summary>
        private void DisableUnsupportedFields(NnmMessaging.MelderiaConfig config)
        {
            if (config != null && config.Version < XRT_VERSION_9000_R02_01_00)
            {
                cbDataPathRegistrationEnabled.Enabled = false;
            }
        }

		#region Supporting Functions
		/// <summary>
		/// Runs two request/response transactions in sequence on the same connection. Only failure
		/// of the second one (the user list) marks the load as failed; a missing or different reply
		/// to the first is ignored.
		/// </summary>
		private void LoadUserList()
		{
			NnmTrans trans = new NnmTrans(this.c);

			// SendWait for this transaction is tied to message type 516; the reply is accepted
			// only if it is the expected configuration return type.
			trans.SatisfyTimerOnMsgType = 516;

			NnmMessaging.Adcc.AnmAdccConfigurationReq req = new NnmMessaging.Adcc.AnmAdccConfigurationReq();
			NnmMessaging.MelderiaNetMsg ret = trans.SendWait(req);
			if (ret is NnmMessaging.Adcc.AnmAdccConfigurationReturn)
			{
				NnmMessaging.Adcc.AnmAdccConfigurationReturn adr = (NnmMessaging.Adcc.AnmAdccConfigurationReturn)ret;
				// The reply carries the configuration as a byte array, decoded into the adccConfig
				// field through a stream.
				this.adccConfig.Decode(new MemoryStream(adr.config));
			}

			// A fresh NnmTrans is created for the second request, with its own timeout and awaited
			// message type, rather than reusing the first one.
			trans = new NnmTrans(this.c);
			trans.SetTimeout(10000);
			trans.SatisfyTimerOnMsgType = 513;

			EnmUserListReq enmReq = new EnmUserListReq();
            NnmMessaging.MelderiaNetMsg enmRet = trans.SendWait(enmReq);
            // A null reply and a reply rejected by CheckAccess both fall through to the error
            // branch below; CheckAccess may already have closed the form.
            if (enmRet != null && this.CheckAccess(enmRet) == true)
            {
                if (enmRet is EnmUserListResponse)
                {
                    UnpackageUserIds(((EnmUserListResponse)enmRet).userIds);
                }
                else
                {
                    MessageBox.Show(this,Lang.Get("@XrtUserIdConfig_KEY_1"));
                    // Clearing isLoadSuccessful makes UserIdConfig_Shown close the form after this
                    // method returns.
                    this.isLoadSuccessful = false;
                }
            }
            else
            {
                MessageBox.Show(this, Lang.Get("@XrtUserIdConfig_KEY_1"));
                this.isLoadSuccessful = false;
            }

		}

        /// <summary>
        /// Returns false only for an NnmNak whose reason code is 0x000C; in that case it shows a
        /// message and closes the form. Any other message, including another Nak or null, returns
        /// true, so callers still test the reply type themselves.
        /// </summary>
        private bool CheckAccess(MelderiaNetMsg msg)
        {
            bool rc = true;
            if (msg is NnmNak)
            {
                NnmNak nak = msg as NnmNak;
                if (nak.NakReasonCode == 0x000C)
                {
                    MessageBox.Show(Lang.Get("@XrtUserIdConfig_KEY_2"));
                    rc = false;
                    this.Close();
                }
            }
            return rc;
        }
        /// <summary>
        /// Replaces both the saved baseline and the decoded list, then rebuilds the whole ListView,
        /// which drops any unsaved edits and resets the selection to the first row.
        /// </summary>
        private void UnpackageUserIds(byte[] p)
		{
			// Keeping the raw bytes lets RevertChanges restore this exact list later without
			// asking the unit again.
			this.userIds = p;			
			this.userList = new List<EchoUser>();

			MemoryStream ms = new MemoryStream(p);
			// Records are packed back to back without a count, so decoding continues until the
			// stream is exhausted; an empty array yields an empty list.
			while(ms.Position < ms.Length)
			{
				EchoUser user = new EchoUser();
				// VersionNum is assigned before Decode is called, so each record is decoded with
				// the version number already in place.
				user.VersionNum = Main.XRT_VERSION;
				user.Decode(ms);
				this.userList.Add(user);
			}
			UpdateListView();
		}
		
		/// <summary>
		/// Only an NnmAck counts as success and returns true; the sent bytes then become the baseline that
		/// RevertChanges restores. Any other reply offers Retry, which recurses, or Cancel, which
		/// reverts the list to that baseline.
		/// </summary>
		private bool SaveUserIds()
		{
			// Sends every row currently in the ListView, not just the edited user, so the message
			// replaces the complete user list on the unit.
			NnmTrans trans = new NnmTrans(this.c);

			// The save message is cast to EnmUserListResponse to set its userIds payload with the
			// freshly packed bytes.
			EchoUserListSave save = new EchoUserListSave();
            ((EnmUserListResponse)save).userIds = PackageUserIds();
			MelderiaNetMsg ret = trans.SendWait(save);

            // If CheckAccess returns false the form is already closing, so no retry or revert is
            // offered and the method returns false.
            if (this.CheckAccess(ret) == true)
            {
                if (ret is NnmAck)
                {
                    // Only an acknowledged payload becomes the new baseline, so a later revert
                    // never restores bytes that the unit did not accept.
                    this.userIds = ((EnmUserListResponse)save).userIds;
                    return true;
                }
                else
                {
                    if (MessageBox.Show(Lang.Get("@XrtUserIdConfig_KEY_3"), Lang.Get("@XrtUserIdConfig_KEY_4"), MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                    {
                        // Each Retry builds and sends a new message from the current rows; the
                        // result of the last attempt is the one returned.
                        return this.SaveUserIds();
                    }
                    else
                    {
                        // Cancel discards the local change by rebuilding the list from the last
                        // acknowledged bytes, and the method then returns false.
                        this.RevertChanges();
                    }
                }
            }
            return false;
		}

		/// <summary>
		/// With no baseline yet (no list ever received or acknowledged) nothing can be restored, so
		/// only a message is shown and the ListView keeps its current rows.
		/// </summary>
		private void RevertChanges()
		{
			if (this.userIds != null)
			{
                // Decoding the baseline again rebuilds userList and the ListView.
                UnpackageUserIds(this.userIds);
			}
			else
			{
				MessageBox.Show(Lang.Get("@XrtUserIdConfig_KEY_5"));
			}
		}
		
		/// <summary>
		/// Encodes users in current ListView order, which follows the active column sort, so the
		/// saved order can differ from the order the unit sent.
		/// </summary>
		private byte[] PackageUserIds()
		{
			MemoryStream ms = new MemoryStream();
			
			//Convert back to a plain list<EchoUser>
			List<EchoUser> prgs = new List<EchoUser>();
			// Each row's Tag holds the EchoUser last stored for it by btnSave_Click or
			// LoadListViewWithUser.
			foreach (ListViewItem lvi in lstUser.Items)
			{
				EchoUser p = (EchoUser)lvi.Tag;
				prgs.Add(p);
			}
			
			foreach (EchoUser user in prgs)
			{
				user.Encode(ms);
			}

			return new List<byte>(ms.ToArray()).ToArray();
		}

		/// <summary>
		/// Prepares the detail fields for a new user but adds nothing to the list; the row is
		/// created only when btnSave_Click finds no row with this Id.
		/// </summary>
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			gbUserDetails.Enabled = true;
            // The Id is picked now so that validation (CheckTotalTalkpaths, ValUsername) can tell
            // the new user apart from existing rows.
            this.txtUserId.Text = GenerateNewUserId();
			this.txtUsername.Clear();
            this.txtUserPassword.Clear();
			this.txtMaxTalkpaths.Clear();
            this.cbBillingEnabled.Checked = false;
            this.txtGroupTalkpaths.Clear();
            this.txtPrivateTalkpaths.Clear();
			this.btnSave.Enabled = true;
			this.btnCancel.Enabled = true;
			// Cancel and Delete sit at the same position in the button panel, so bringing Cancel
			// to the front swaps which one is visible.
			btnCancel.BringToFront();
			this.btnDelete.Enabled = false;
			this.btnNew.Enabled = false;
            this.cbNWACEnable.Checked = false;
            this.cbDataPathRegistrationEnabled.Checked = false;
			// Taking the snapshot of the blank form means CheckUserDirty turns Save off again,
			// undoing the line that enabled it until a field is actually edited.
			this.userDirty = this.GetUserString();
			this.CheckUserDirty();
            // With no loaded row recorded, a click on any row, even the one still highlighted,
            // counts as a new selection in CheckForNewSelection.
            this.prevSelectedIndex = -1;

			this.txtUsername.Focus();

            this.errProv.Clear();
		}

        /// <summary>
        /// Returns the smallest non-negative Id not used by any row. The scan restarts from the
        /// first row after each clash, so with Ids 0, 1 and 3 in use it tries 0, then 1, then 2,
        /// and returns "2".
        /// </summary>
        private string GenerateNewUserId()
        {
            int id = 0;
            bool foundId = false;
            while (foundId == false)
            {
                foundId = true;
                foreach (ListViewItem item in lstUser.Items)
                {
                    if (id == (((EchoUser)item.Tag).Id))
                    {
                        foundId = false;
                        id++;
                        break;
                    }
                }
            }

            return id.ToString();
        }

		/// <summary>
		/// Saves one user and then sends the whole list. Nothing changes unless every field
		/// validates.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// CheckForErrors runs all validators and sets their error icons before this decision
			// is made.
			if (CheckForErrors())
            {
                EchoUser user = new EchoUser();
                // txtUserId was filled by btnNew_Click or UpdateSeletectedUserConfig, always from
                // an integer, so it parses here.
                user.Id = Int32.Parse(this.txtUserId.Text);
                user.Username = this.txtUsername.Text;
                int maxTalkpaths;
                // ValMaxTalkpaths has already required a number within 0 to 100, so this parse
                // succeeds whenever this point is reached.
                if (int.TryParse(this.txtMaxTalkpaths.Text, out maxTalkpaths))
                {
                    user.MaxTalkpaths = maxTalkpaths;
                }
                user.UserPassword = this.txtUserPassword.Text;
                user.BillingEnabled = this.cbBillingEnabled.Checked;
                user.AllCallEnable = this.cbNWACEnable.Checked;
                user.IsDataPathRegAuth = this.cbDataPathRegistrationEnabled.Checked;
                user.SetGroupTalkpaths(this.txtGroupTalkpaths.Text);
                user.SetPrivateTalkpaths(this.txtPrivateTalkpaths.Text);

                // Matching is by Id, not by name, so renaming a user updates that user's existing
                // row instead of adding a second one.
                ListViewItem lvi = null;
                foreach (ListViewItem item in lstUser.Items)
                {
                    if (user.Id == (((EchoUser)item.Tag).Id))
                    {
                        lvi = item;
                        break;
                    }
                }

                // Sub-item positions 1 to 6 must match the column order built in UpdateListView
                // and LoadListViewWithUser.
                if (lvi != null)
                {
                    lvi.Text = user.Username;
                    lvi.SubItems[1].Text = user.MaxTalkpaths.ToString();
                    lvi.SubItems[2].Text = Lang.GetCSharpGenerated(user.GetBillingString());
                    lvi.SubItems[3].Text = Lang.GetCSharpGenerated(user.GetNWACString());
                    lvi.SubItems[4].Text = Lang.GetCSharpGenerated(user.IsDataPathRegAuth.ToString());
                    lvi.SubItems[5].Text = user.GetGrouptalkpaths();
                    lvi.SubItems[6].Text = user.GetPrivateTalkpaths();
                    lvi.Tag = user;
                }
                else
                {
                    // No row has this Id, so this is a user started with New and gets a new row at
                    // the end of the list.
                    lvi = new ListViewItem(user.Username);
                    lvi.SubItems.Add(user.MaxTalkpaths.ToString());
                    lvi.SubItems.Add(Lang.GetCSharpGenerated(user.GetBillingString()));
                    lvi.SubItems.Add(Lang.GetCSharpGenerated(user.GetNWACString()));
                    lvi.SubItems.Add(Lang.GetCSharpGenerated(user.IsDataPathRegAuth.ToString()));
                    lvi.SubItems.Add(user.GetGrouptalkpaths());
                    lvi.SubItems.Add(user.GetPrivateTalkpaths());
                    lvi.Tag = user;

                    lstUser.Items.Add(lvi);
                }

                // Buttons are reset before sending, so the form shows the non-editing state even
                // if the save fails and is reverted.
                this.btnSave.Enabled = false;
                this.btnCancel.Enabled = false;
                this.btnDelete.Enabled = true;
                this.btnNew.Enabled = true;
                // Delete replaces Cancel at the shared button position.
                btnDelete.BringToFront();
                // If the user cancels a failed save, SaveUserIds rebuilds the ListView, so lvi may
                // belong to a list that is no longer shown.
                bool saved = this.SaveUserIds();
                // The new snapshot marks the just-saved values as clean, which disables Save.
                this.userDirty = this.GetUserString();
                this.CheckUserDirty();

                //suppressing this selection event so that we don't prompt for a change that doesn't exist
                lstUser.SelectedIndexChanged -= this.lstUser_SelectedIndexChanged;
                if (lvi != null)
                {
                    lvi.Selected = true;
                }
                lstUser.SelectedIndexChanged += this.lstUser_SelectedIndexChanged;
                // The reboot offer appears only after the unit acknowledged the list.
                if (saved)
                    PromptForSaveReboot();
            }
		}

        /// <summary>
        /// Answering Yes sets rebootNeeded and closes the form; No leaves the form open with
        /// rebootNeeded unchanged.
        /// </summary>
        private void PromptForSaveReboot()
        {
            StringBuilder message = new StringBuilder();
            message.Append(Lang.Get("@XrtUserIdConfig_KEY_6"));
            DialogResult result = MessageBox.Show(this, message.ToString(), Lang.Get("@XrtUserIdConfig_KEY_7"), MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                rebootNeeded = true;
                Close();
            }
        }

        /// <summary>
        /// Same flow as PromptForSaveReboot, with a message specific to deletion.
        /// </summary>
        private void PromptForDeleteReboot()
        {
            StringBuilder message = new StringBuilder();
            message.Append(Lang.Get("@XrtUserIdConfig_KEY_28"));
            DialogResult result = MessageBox.Show(this, message.ToString(), Lang.Get("@XrtUserIdConfig_KEY_7"), MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                rebootNeeded = true;
                Close();
            }
        }
        /// <summary>
        /// Every validator runs even after one fails, because |= does not short-circuit, so all
        /// invalid fields get their error icon at once.
        /// </summary>
        private bool CheckForErrors()
        {
            bool error = false;
            error |= !ValUsername();
            error |= !ValUserPassword();
            error |= !ValMaxTalkpaths();
            error |= !ValGroupTalkpaths();
            error |= !ValPrivateTalkpaths();
                        
            return !error;
        }

        /// <summary>
        /// Requires at least five characters, at least one ASCII letter and at least one non-word
        /// character. For example "abc!1" passes, "abcde" fails for having no symbol, and "ab!"
        /// fails on length.
        /// </summary>
        private bool ValUserPassword()
        {
            bool error = false;

            string userPassword = this.txtUserPassword.Text;
            if (userPassword.Length >= 5)
            {
                // The leading .* can backtrack to the start of the string, so both lookaheads
                // effectively test the whole password for a letter and a symbol in any order.
                Regex regExp = new Regex("^.*(?=.*[a-zA-Z])(?=.*[\\W]).*$");
                if (regExp.IsMatch(userPassword))
                {
                    errProv.SetError(this.txtUserPassword, "");
                }
                else
                {
                    error = true;
                    errProv.SetError(this.txtUserPassword, Lang.Get("@XrtUserIdConfig_KEY_8"));
                }
            }
            else
            {
                error = true;
                errProv.SetError(this.txtUserPassword, Lang.Get("@XrtUserIdConfig_KEY_9"));
            }

            return !error;
        }

        /// <summary>
        /// An empty field is valid. A non-empty field is parsed into a range list and written back
        /// in normalized form, which triggers TextChanged and so the dirty check.
        /// </summary>
        private bool ValPrivateTalkpaths()
        {
            bool error = false;
            try
            {
                //GetRangeString cause exception if it is incorrect
                //Also automatically rewrites the talk path string to have correct order
                if (this.txtPrivateTalkpaths.TextLength > 0)
                {
                    // Any exception from parsing or formatting the range is caught below and shown
                    // as an error on this field.
                    this.txtPrivateTalkpaths.Text = AdccConfiguration.GetRangeString(AdccConfiguration.GetIntegerRange(this.txtPrivateTalkpaths.Text));
                }
                errProv.SetError(this.txtPrivateTalkpaths, "");
            }
            catch (Exception)
            {
                errProv.SetError(this.txtPrivateTalkpaths, Lang.Get("@XrtUserIdConfig_KEY_10"));
                error = true;
            }

            return !error;
        }

        /// <summary>
        /// Same rules as ValPrivateTalkpaths, applied to the group talk path field.
        /// </summary>
        private bool ValGroupTalkpaths()
        {
            bool error = false;
            try
            {
                //GetRangeString cause exception if it is incorrect
                //Also automatically rewrites the talk path string to have correct order
                if (this.txtGroupTalkpaths.TextLength > 0)
                {
                    this.txtGroupTalkpaths.Text = AdccConfiguration.GetRangeString(AdccConfiguration.GetIntegerRange(this.txtGroupTalkpaths.Text));
                }
                errProv.SetError(this.txtGroupTalkpaths, "");
            }
            catch (Exception)
            {
                errProv.SetError(this.txtGroupTalkpaths, Lang.Get("@XrtUserIdConfig_KEY_10"));
                error = true;
            }

            return !error;
        }                

        /// <summary>
        /// Because &amp;&amp; short-circuits, CheckTotalTalkpaths runs only once the value parses
        /// and lies between 0 and 100, so its Int32.Parse of this field succeeds.
        /// </summary>
        private bool ValMaxTalkpaths()
        {
            return CheckIntRanges(this.label2.Text, this.txtMaxTalkpaths, 0, 100) && CheckTotalTalkpaths();
        }

        /// <summary>
        /// Adds the entered value to the MaxTalkpaths of every other row and compares the sum with
        /// Main.AdccMaxTalkpaths. For example, entering 10 while the other users hold 20 and 30
        /// gives 60, which fails against a limit of 50; the error text reports both the limit and
        /// the sum.
        /// </summary>
        private bool CheckTotalTalkpaths()
        {
            bool error = false;

            int maxTalkpaths = Int32.Parse(this.txtMaxTalkpaths.Text);
            int userId = Int32.Parse(this.txtUserId.Text);

            // The row with the same Id is skipped because its stored value is replaced by the one
            // being entered; a new user has no matching row, so all rows count.
            foreach (ListViewItem lvi in this.lstUser.Items)
            {
                if (userId != ((EchoUser)lvi.Tag).Id)
                {
                    maxTalkpaths += ((EchoUser)lvi.Tag).MaxTalkpaths;
                }
            }

            // A sum exactly equal to the limit is accepted.
            if (maxTalkpaths > Main.AdccMaxTalkpaths)
            {
                this.errProv.SetError(this.txtMaxTalkpaths, String.Format(Lang.Get("@XrtUserIdConfig_KEY_11"), Main.AdccMaxTalkpaths, maxTalkpaths));
                error = true;
            }
            else
            {
                this.errProv.SetError(this.txtMaxTalkpaths, "");
            }

            return !error;
        }

        /// <summary>
        /// Bounds are inclusive: with min 0 and max 100, both 0 and 100 pass and 101 fails.
        /// Non-numeric text, including an empty field, gets the must-be-a-number message instead.
        /// </summary>
        private bool CheckIntRanges(string field, TextBox obj, int min, int max)
        {
            bool error = false;
            int val;

            if (Int32.TryParse(obj.Text, out val))
            {
                if (val > max || val < min)
                {
                    this.errProv.SetError(obj, string.Format(this.VALUE_OUT_OF_RANGE_FORMAT_STR, field, min, max));
                    error = true;
                }
                else
                {
                    this.errProv.SetError(obj, "");
                }
            }
            else
            {
                this.errProv.SetError(obj, String.Format(this.VALUE_MUST_BE_A_NUMBER_FORMAT_STR, field, min, max));
                error = true;
            }

            return !error;
        }

        /// <summary>
        /// Checks uniqueness first, ignoring case, then requires at least five characters made only
        /// of ASCII letters. A name containing a digit or a space fails, and a duplicate reports
        /// only the duplicate message.
        /// </summary>
        private bool ValUsername()
        {
            bool error = false;
            string userName = this.txtUsername.Text;
            string previousName = "";

            // A previous name is known only when the selected row is the user being edited, that
            // is when its Id equals txtUserId; for a new user it stays empty.
            if (lstUser.SelectedItems.Count > 0 && ((EchoUser)lstUser.SelectedItems[0].Tag).Id.ToString() == this.txtUserId.Text)
            {
                ListViewItem lvi = lstUser.SelectedItems[0];
                previousName = lvi.Text;
            }

            // Comparison uses ToUpper, so "Admin" and "ADMIN" count as the same name.
            foreach (ListViewItem lvi in lstUser.Items)
            {
                if (userName.ToUpper() == ((EchoUser)lvi.Tag).Username.ToUpper())
                {
                    error = true;
                    // A match with the edited user's own current name is allowed, so a user can be
                    // saved again without changing the name.
                    if (previousName != "" && userName.ToUpper() == previousName.ToUpper())
                    {
                        error = false;
                    }
                }
            }

            if (!error)
            {
                if (userName.Length >= 5)
                {
                    // The pattern matches any character that is not an ASCII letter, so a match
                    // means the name is rejected.
                    Regex regExp = new Regex("[^a-zA-Z]");
                    if (!regExp.IsMatch(userName))
                    {
                        errProv.SetError(this.txtUsername, "");
                    }
                    else
                    {
                        error = true;
                        errProv.SetError(this.txtUsername, Lang.Get("@XrtUserIdConfig_KEY_12"));
                    }
                }
                else
                {
                    error = true;
                    errProv.SetError(this.txtUsername, Lang.Get("@XrtUserIdConfig_KEY_13"));
                }
            }
            else
            {
                // The error flag is already set when this branch runs; only the message is set
                // here.
                errProv.SetError(this.txtUsername, Lang.Get("@XrtUserIdConfig_KEY_14"));
            }

            return !error;
        }

        /// <summary>
        /// Removes the selected row and immediately sends the remaining list; a Cancel after a
        /// failed send rebuilds the list from the baseline, bringing the row back.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// The confirmation is shown only when a row is selected.
			if ((lstUser.SelectedItems.Count > 0) && (MessageBox.Show(Lang.Get("@XrtUserIdConfig_KEY_15"), Lang.Get("@XrtUserIdConfig_KEY_16"), MessageBoxButtons.YesNo) == DialogResult.Yes))
			{
				this.btnDelete.Enabled = false;
				this.gbUserDetails.Enabled = false;
                this.prevSelectedIndex = -1;
				// The row is removed before SaveUserIds because the list sent is built from the
				// remaining ListView rows.
				lstUser.Items.Remove(lstUser.SelectedItems[0]);
                // The detail fields are cleared after the send whatever the outcome, and the
                // snapshot taken below marks the empty form as clean.
                bool saved = this.SaveUserIds();
                this.txtUsername.Clear();
                this.txtUserPassword.Clear();
                this.txtMaxTalkpaths.Clear();
                this.cbBillingEnabled.Checked = false;
				this.cbNWACEnable.Checked = false;
                this.cbDataPathRegistrationEnabled.Checked = false;
                this.txtGroupTalkpaths.Clear();
                this.txtPrivateTalkpaths.Clear();
                this.userDirty = this.GetUserString();
                this.CheckUserDirty();
                // Because prevSelectedIndex is -1 and the form is clean, CheckForNewSelection
                // loads the first remaining row without a prompt.
                if (lstUser.Items.Count > 0)
                {
                    lstUser.Items[0].Selected = true;
                    CheckForNewSelection();
                }
                if (saved)
                    PromptForDeleteReboot();
			}
		}

        /// <summary>
        /// Abandons the current edit without sending anything, leaving no user loaded and the
        /// details disabled. The designer sets CausesValidation to false on this button, so
        /// clicking it does not run the Validating handlers of the focused field.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Resetting to -1 makes the next click on any row load that row.
			this.prevSelectedIndex = -1;
			this.gbUserDetails.Enabled = false;
            this.txtUserId.Clear();
			this.txtUsername.Clear();
            this.txtUserPassword.Clear();
			this.txtMaxTalkpaths.Clear();
            this.cbBillingEnabled.Checked = false;
            this.cbNWACEnable.Checked = false;
            this.cbDataPathRegistrationEnabled.Checked = false;
            this.txtGroupTalkpaths.Clear();
            this.txtPrivateTalkpaths.Clear();
			this.btnSave.Enabled = false;
			this.btnCancel.Enabled = false;
			this.btnDelete.Enabled = false;
			this.btnNew.Enabled = true;
			// Delete replaces Cancel at the shared button position.
			btnDelete.BringToFront();
            this.userDirty = this.GetUserString();
            this.CheckUserDirty();
            this.errProv.Clear();
		}

        /// <summary>
        /// Selection changes are handled on Click and KeyUp through CheckForNewSelection; the
        /// SelectedIndexChanged handler has no body.
        /// </summary>
        private void lstUser_Click(object sender, System.EventArgs e)
		{
			CheckForNewSelection();
		}
		
		/// <summary>
		/// Acts only when the selected row differs from the one whose data is loaded. Without
		/// unsaved edits it loads the new row; with them it asks first, and any answer other than
		/// Yes selects the previous row again.
		/// </summary>
		private void CheckForNewSelection()
		{
			if (this.lstUser.SelectedItems.Count > 0 && this.prevSelectedIndex != lstUser.SelectedItems[0].Index)
			{
				// CheckUserDirty is evaluated first, so the prompt appears only when the fields
				// differ from the last snapshot.
				if (this.CheckUserDirty() == false || MessageBox.Show(Lang.Get("@XrtUserIdConfig_KEY_17"), Lang.Get("@XrtUserIdConfig_KEY_18"), MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
					this.gbUserDetails.Enabled = true;
					this.btnDelete.Enabled = true;
					this.btnNew.Enabled = true;
					this.UpdateSeletectedUserConfig();
				}
				else
				{
					// When nothing was loaded (-1) the new highlight stays, but the fields are not
					// reloaded from it.
					if (this.prevSelectedIndex > -1)
					{
						this.lstUser.Items[prevSelectedIndex].Selected = true;
					}
				}
			}
		}
		
        private void txtMaxTalkpaths_TextChanged(object sender, System.EventArgs e)
        {
            this.CheckUserDirty();
        }

        /// <summary>
        /// Compares the current fields with the snapshot taken at the last load, save, new or
        /// cancel, enables Save only when they differ, and returns that state.
        /// </summary>
        private bool CheckUserDirty()
        {
            if (this.userDirty != this.GetUserString())
            {
                this.btnSave.Enabled = true;
            }
            else
            {
                this.btnSave.Enabled = false;
            }

            return this.btnSave.Enabled;
        }
        
        /// <summary>
        /// Concatenates every detail field into one string for the dirty comparison; it is compared
        /// only with other results of this method, so the mixed true/false and True/False spellings
        /// still match consistently.
        /// </summary>
        private string GetUserString()
        {
            string str = "";
            str += txtUserId.Text;
            str += txtUsername.Text;
            str += txtUserPassword.Text;
            str += txtMaxTalkpaths.Text;
            str += (cbBillingEnabled.Checked ? "true" : "false");
            str += (cbNWACEnable.Checked ? "true" : "false");
            str += cbDataPathRegistrationEnabled.Checked.ToString();
            str += txtGroupTalkpaths.Text;
            str += txtPrivateTalkpaths.Text;
            return str;
        }

        private void cbBillingEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            this.CheckUserDirty();
        }

        private void cbDataPathRegistrationEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            this.CheckUserDirty();
        }

        private void txtGroupTalkpaths_TextChanged(object sender, System.EventArgs e)
        {
            this.CheckUserDirty();
        }

        private void txtPrivateTalkpaths_TextChanged(object sender, System.EventArgs e)
        {
            this.CheckUserDirty();
        }

        private void txtGroupTalkpaths_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValGroupTalkpaths();
        }

        private void txtPrivateTalkpaths_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValPrivateTalkpaths();
        }

        private void txtMaxTalkpaths_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValMaxTalkpaths();
        }

        private void txtUsername_TextChanged(object sender, System.EventArgs e)
        {
            this.CheckUserDirty();
        }

        private void txtUserPassword_TextChanged(object sender, System.EventArgs e)
        {
            this.CheckUserDirty();
        }
        
        private void txtUsername_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValUsername();
        }

        private void txtUserPassword_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValUserPassword();
        }
        
        private void lstUser_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }
         /// <summary>
         /// Sorting exceptions are written to the console instead of being raised from the event
         /// handler.
         /// </summary>
         private void lstUser_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            try
            {
               //Call the sort method to manually sort.
                SortListView(e, true);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Colum Sort Exception : " + ex.ToString());
            }
        }
        /// <summary>
        /// For units older than R01.05.00 column 3 is held at width 0, because UpdateListView hides
        /// that column for those versions; for newer units UpdateListView detaches this handler.
        /// </summary>
        private void lstUser_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            if (ConnectedXRTVersion < XRT_VERSION_9000_R01_05_00 && e.ColumnIndex == 3)
            {
                e.NewWidth = 0;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Checking the box triggers a query to the unit; if it answers with NnmAck a warning is
        /// shown, but the box stays checked either way.
        /// </summary>
        private void cbNWACEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbNWACEnable.Checked)
            {
                // This handler is detached while UpdateSeletectedUserConfig fills the fields, so
                // loading a user whose flag is set does not send this query.
                if(CheckCrossCheckSAC())
                {
                    StringBuilder nwacWarning = new StringBuilder();
                    nwacWarning.Append(Lang.Get("@XrtUserIdConfig_KEY_19"));
                    MessageBox.Show(this, nwacWarning.ToString(), Lang.Get("@XrtUserIdConfig_KEY_18"), MessageBoxButtons.OK);
                }
            }

            this.CheckUserDirty();
        }
       /// <summary>
       /// Clicking the column that is already sorted reverses the order; clicking another column
       /// sorts it ascending. With no rows nothing changes.
       /// </summary>
       private void SortListView(ColumnClickEventArgs e, bool sortNormal)
        {
            if (lstUser.Items.Count > 0)
            {
                //Determine if clicked column is already the column that is being sorted.
                if (e.Column == userConfigListSorter.SortColumn)
                {
                    //Reverse the current sort direction for this column.
                    if (userConfigListSorter.Order == SortOrder.Ascending)
                    {
                        userConfigListSorter.Order = SortOrder.Descending;
                    }
                    else
                    {
                        userConfigListSorter.Order = SortOrder.Ascending;
                    }
                }
                else
                {
                    //Set the column number that is to be sorted; default to ascending.
                    userConfigListSorter.SortColumn = e.Column;
                    userConfigListSorter.Order = SortOrder.Ascending;
                }

                //Perform the sort with these new sort options.
                this.lstUser.Sort();
                // The loaded user's row moves with the sort, so prevSelectedIndex follows it.
                if (this.prevSelectedIndex > -1 && this.lstUser.SelectedItems.Count > 0)
                {
                    this.prevSelectedIndex = this.lstUser.SelectedItems[0].Index;
                }
            }

        }
        /// <summary>
        /// Rebuilds the columns, hides the ones the unit version does not support, refills the rows
        /// from userList, applies the default sort and loads the first row.
        /// </summary>
        private void UpdateListView()
        {
            this.lstUser.View = View.Details;
            // Columns are recreated on every call because RevertChanges also rebuilds the list
            // through this method.
            this.lstUser.Columns.Clear();
            this.lstUser.Columns.Add(new ColHeader(Lang.Get("@XrtUserIdConfig_KEY_20"), 149, HorizontalAlignment.Left, true));
            this.lstUser.Columns.Add(new ColHeader(Lang.Get("@XrtUserIdConfig_KEY_21"), 86, HorizontalAlignment.Left, true));
            this.lstUser.Columns.Add(new ColHeader(Lang.Get("@XrtUserIdConfig_KEY_22"), 82, HorizontalAlignment.Left, true));
            this.lstUser.Columns.Add(new ColHeader(Lang.Get("@XrtUserIdConfig_KEY_23"), 82, HorizontalAlignment.Left, true));
            this.lstUser.Columns.Add(new ColHeader(Lang.Get("@XrtUserIdConfig_KEY_24"), 82, HorizontalAlignment.Left, true));
            this.lstUser.Columns.Add(new ColHeader(Lang.Get("@XrtUserIdConfig_KEY_25"), 120, HorizontalAlignment.Left, true));
            this.lstUser.Columns.Add(new ColHeader(Lang.Get("@XrtUserIdConfig_KEY_26"), 120, HorizontalAlignment.Left, true));
            // Each column's Tag holds its sort type for the sorter; numeric sorting is set for the
            // max talk path count and both talk path range columns.
            this.lstUser.Columns[0].Tag = CommonConfig.SORT_TYPE.SORT_ALPHANUMERIC;
            this.lstUser.Columns[1].Tag = CommonConfig.SORT_TYPE.SORT_NUMERIC;
            this.lstUser.Columns[2].Tag = CommonConfig.SORT_TYPE.SORT_ALPHANUMERIC;
            this.lstUser.Columns[3].Tag = CommonConfig.SORT_TYPE.SORT_ALPHANUMERIC;
            this.lstUser.Columns[4].Tag = CommonConfig.SORT_TYPE.SORT_ALPHANUMERIC;
            this.lstUser.Columns[5].Tag = CommonConfig.SORT_TYPE.SORT_NUMERIC;
            this.lstUser.Columns[6].Tag = CommonConfig.SORT_TYPE.SORT_NUMERIC;
            // From here on, column visibility and the width lock in lstUser_ColumnWidthChanging
            // depend on Main.XRT_VERSION.
            this.ConnectedXRTVersion = Main.XRT_VERSION;
            // Versions below R01.05.00 lose the network-wide all-call field and column 3. Versions
            // from R01.05.00 to below R02.01.00 lose the data path registration field and column 4
            // but keep column 3.
            if (this.ConnectedXRTVersion < XRT_VERSION_9000_R01_05_00)
            {
                cbNWACEnable.Enabled = false;
                lstUser.Columns[3].Width = 0;
            }
            else if (ConnectedXRTVersion < XRT_VERSION_9000_R02_01_00)
            {
                cbDataPathRegistrationEnabled.Enabled = false;
                lstUser.Columns[4].Width = 0;
            }
            else
            {
                // Not supported on older version, this will set the width to 0 which is invalid in ver < R01.05.00
                this.lstUser.ColumnWidthChanging -= new ColumnWidthChangingEventHandler(this.lstUser_ColumnWidthChanging);
                this.lstUser.Columns[3].Width = 90;
            }

			// Existing rows are cleared before refilling so a revert does not duplicate users.
			this.lstUser.Items.Clear();
			LoadListViewWithUser();
            //Begin: Setting the initial user ascending sort by default
            SortListView(new ColumnClickEventArgs(0), false);            
            //End: Setting the initial user ascending sort by default
            this.lstUser.Update();

			// Selecting the first row and loading it directly, without CheckForNewSelection, skips
			// the unsaved-changes prompt, because any pending edits were already replaced by the
			// reload.
			if (this.lstUser.Items.Count > 0)
			{
				this.lstUser.Items[0].Selected = true;
				this.lstUser.Select();
				this.UpdateSeletectedUserConfig();
				this.gbUserDetails.Enabled = true;
			}
		}        

        /// <summary>
        /// Row layout: text is the username, then sub-items 1 to 6 hold max talk paths, billing,
        /// NWAC, data path registration, group and private talk paths. btnSave_Click and
        /// UpdateSeletectedUserConfig index sub-items by these positions.
        /// </summary>
        private void LoadListViewWithUser()
        {
            // An empty list only shows a message; the form stays usable so users can be added.
            if (this.userList.Count > 0)
            {
                foreach (EchoUser user in this.userList)
                {
                    ListViewItem lvi = new ListViewItem(user.Username);
                    lvi.SubItems.Add(user.MaxTalkpaths.ToString());
                    lvi.SubItems.Add(Lang.GetCSharpGenerated(user.GetBillingString()));
                    lvi.SubItems.Add(Lang.GetCSharpGenerated(user.GetNWACString()));
                    lvi.SubItems.Add(Lang.GetCSharpGenerated(user.IsDataPathRegAuth.ToString()));
                    lvi.SubItems.Add(user.GetGrouptalkpaths());
                    lvi.SubItems.Add(user.GetPrivateTalkpaths());
                    lvi.Tag = user;

                    this.lstUser.Items.Add(lvi);
                }
            }
            else
            {
                MessageBox.Show(this, Lang.Get("@XrtUserIdConfig_KEY_27"));
            }
        }
        
        private void lstUser_KeyUp(object sender, KeyEventArgs e)
        {
            CheckForNewSelection();
        }

        /// <summary>
        /// Loads the selected row into the detail fields, reading the name, max talk paths and talk
        /// path ranges from the row's display text and the remaining values from the EchoUser in
        /// its Tag.
        /// </summary>
        private void UpdateSeletectedUserConfig()
        {
            if (lstUser.SelectedItems.Count > 0)
            {
                //suppress checkbox event so that we don't mark the user dirty when this changes
                //this function is also be called when this option change should not effect CheckUserDirty
                this.cbNWACEnable.CheckedChanged -= this.cbNWACEnable_CheckedChanged;

                // Only the first selected item is used; MultiSelect is false, so there is at most
                // one.
                ListViewItem lvi = lstUser.SelectedItems[0];
                lvi.Focused = true;
                EchoUser config = (EchoUser)lvi.Tag;
                this.txtUserId.Text = config.Id.ToString();
                this.txtUsername.Text = lvi.Text;
                this.txtUserPassword.Text = config.UserPassword;
                this.txtMaxTalkpaths.Text = lvi.SubItems[1].Text;
                this.cbBillingEnabled.Checked = config.BillingEnabled;
                this.cbNWACEnable.Checked = config.AllCallEnable;
                this.cbDataPathRegistrationEnabled.Checked = config.IsDataPathRegAuth;
                this.txtGroupTalkpaths.Text = lvi.SubItems[5].Text;
                this.txtPrivateTalkpaths.Text = lvi.SubItems[6].Text;
                // The snapshot is taken after every field is filled, so the TextChanged events
                // fired while filling leave the form clean.
                this.userDirty = this.GetUserString();
                this.CheckUserDirty();
                // Recording this row's index lets CheckForNewSelection ignore later clicks on the
                // same row.
                this.prevSelectedIndex = lvi.Index;
                this.errProv.Clear();
                lstUser.Focus();
                this.btnDelete.Enabled = true;
                //resume checkbox events
                this.cbNWACEnable.CheckedChanged += this.cbNWACEnable_CheckedChanged;
            }
        }

        //This function checks Full sitewide all call, which takes priority over network wide all call

        private bool CheckCrossCheckSAC()
        {
            // Returns true only when the reply is NnmAck; a Nak, another message or null returns
            // false, and no warning is shown.
            bool crossCheckSAC = false;
            NnmTrans trans = new NnmTrans(this.c);
            // SendWait for this query is tied to message type 178.
            trans.SatisfyTimerOnMsgType = 178;

            NnmQueryUserWithSiteAllCallEnabled req = new NnmQueryUserWithSiteAllCallEnabled();
            MelderiaNetMsg ret = trans.SendWait(req);

            //SiteWideAllCall xRT Control  has the following classification based on return string 
            //Ack means , Everything ok , Full call of fairness
            //NoFairness means Unfair Full siteWide All call is enabled, where other user will be overrided
            // Nak means ,  Not all requirement Matched ( Only Standard, UBC enabled ,NWAC disabled, Access Policy Disabled )
            if (ret is NnmAck)
            {
                crossCheckSAC = true;
            }

            return crossCheckSAC;
        }
        
		/// <summary>
		/// Loads after the form is visible, with New disabled and a wait cursor shown during the
		/// blocking requests; a failed load closes the form.
		/// </summary>
		private void UserIdConfig_Shown(object sender, System.EventArgs e)
		{
			SetFormEnable(false);			
			LoadUserList();

			// isLoadSuccessful is cleared only by LoadUserList's error branches; starting at true,
			// it stays true on success.
			if (this.isLoadSuccessful)
			{
				SetFormEnable(true);
			}
			else
			{
				Close();
			}
		}
		
		/// <summary>
		/// Only New is toggled here; the other buttons and the detail group keep the state set
		/// elsewhere.
		/// </summary>
		private void SetFormEnable(bool isEnabled)
		{
		    this.btnNew.Enabled = isEnabled;

		    if (!isEnabled)
		    {
				this.Cursor = Cursors.WaitCursor;
            } else {
		        this.Cursor = Cursors.Default;
            }

        }

		/// <summary>
		/// Load runs before Shown, so translation is done before the user list is requested and the
		/// rows and columns are built.
		/// </summary>
		private void XrtUserIdConfig_Load(object sender, System.EventArgs e)
		{
			Lang.Translate(this);
		}
		#endregion
		
		
		#region Data
		/// <summary>
		/// Version thresholds compared with MelderiaConfig.Version and Main.XRT_VERSION; a lower
		/// value means the feature is treated as unsupported.
		/// </summary>
		private const ulong XRT_VERSION_9000_R01_05_00 = 1108101562368UL;
		private const ulong XRT_VERSION_9000_R02_01_00 = 1112396529664UL;

		/// <summary>
		/// Starts true and is cleared only when the user list request fails.
		/// </summary>
		private bool isLoadSuccessful = true;
        /// <summary>
        /// Field snapshot from GetUserString; CheckUserDirty compares against it.
        /// </summary>
        private String userDirty = "";
        /// <summary>
        /// ListView index of the row loaded into the details, or -1 when none is loaded, such as
        /// after New, Cancel or Delete.
        /// </summary>
        private int prevSelectedIndex = -1;
        private AdccConfiguration adccConfig = new AdccConfiguration();
        private List<EchoUser> userList = new List<EchoUser>();
		/// <summary>
		/// Last user list received from or acknowledged by the unit, in packed form; null until the
		/// first successful load.
		/// </summary>
		private byte[] userIds;

        /// <summary>
        /// Set from Main.XRT_VERSION in UpdateListView; lstUser_ColumnWidthChanging reads it to
        /// keep column 3 hidden on older units.
        /// </summary>
        private ulong ConnectedXRTVersion;

        /// <summary>
        /// Format strings filled by CheckIntRanges with the field label, minimum and maximum.
        /// </summary>
        private string VALUE_OUT_OF_RANGE_FORMAT_STR = Lang.Get("@XrtConfigForm_KEY_1");
        private string VALUE_MUST_BE_A_NUMBER_FORMAT_STR = Lang.Get("@XrtConfigForm_KEY_2");

        /// <summary>
        /// Set to true only when the user accepts a reboot after an acknowledged save or delete; it
        /// is public so that code holding the form can read it after the form closes.
        /// </summary>
        public bool rebootNeeded = false;

        // Variable to store info about current sorted column. Initialized in the Constructor.
        private ListViewColumnSorter userConfigListSorter;

        /// <summary>
        /// Connection used for every request in this form, including the NWAC query.
        /// </summary>
        private NnmMessaging.Connections.MelderiaConnection c;

	    private int lstUserConfigCurIndex = 0;
        #endregion
    }
}
