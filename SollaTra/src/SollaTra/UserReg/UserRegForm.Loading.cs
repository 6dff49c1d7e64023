/*
 * Loads every user, group and multigroup record from a connected device into a sortable grid, and
 * fills the matching editor panel when a row is chosen. Loading starts from the Shown handler.
 * FormLoadUsers first asks for the records as a file transfer; if the device answers with any
 * other message, it falls back to two blocking request/reply calls, first for users and then for
 * groups. Both paths end in UpdateLv, which rebuilds the DataTable, DataView and allUsers from the
 * parsed records on the UI thread, or in SetDataHeader when there is nothing to show. Progress
 * events from other threads are marshalled back through BeginInvoke before they touch controls.
 * FormClosing stops the transfer, unsubscribes handlers and sets cancelUpdateListView so that a
 * pending rebuild stops waiting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NnmMessaging;
using NnmMessaging.Connections;
using NnmMessaging.FileXfer;

namespace SollaTra.UserReg
{
    public partial class UserRegForm : Form, IForceClose
    {
        #region Private Variables

        /// <summary>
        /// us, gs and ms track whether the user, group and multigroup editors hold unsaved edits.
        /// The Update*Details methods reset them to Clean, and FormClosing asks before discarding
        /// changes when any of them is not Clean.
        /// </summary>
        private RecordStatus us = RecordStatus.Clean;
        private RecordStatus gs = RecordStatus.Clean;
        private RecordStatus ms = RecordStatus.Clean;
        /// <summary>
        /// Set by the View*Details methods to the record type whose panel is currently in front.
        /// </summary>
        private RecordType rt = RecordType.User;
        /// <summary>
        /// Text snapshots of each editor, taken by the Update*Details methods right after a record
        /// has been loaded into it.
        /// </summary>
        private string userDirty = string.Empty;
        private string groupDirty = string.Empty;
        private string multiDirty = string.Empty;
        /// <summary>
        /// Grid index of the row last loaded by UpdateSelectedUser; it stays -1 until a row with a
        /// key has been selected.
        /// </summary>
        private int lstUsersCurIndex = -1;
        /// <summary>
        /// Records keyed by the same string that is written to the grid's COL_KEY column, so
        /// UpdateSelectedUser can find the record behind a selected row. It is cleared on every
        /// rebuild.
        /// </summary>
        private Dictionary<string, MelderiaUnitRecord> allUsers = new Dictionary<string, MelderiaUnitRecord>();
        /// <summary>
        /// Minimum number of milliseconds between progress-panel updates driven by
        /// msgFac_MessageByteReceived.
        /// </summary>
        private long downloadProgressDelay = 250;
        private DateTime downloadProgressLast = DateTime.Now;   // now
        /// <summary>
        /// Record version of whichever record was last loaded into an editor; each Update*Details
        /// method overwrites it.
        /// </summary>
        private int recVersion = 2;
        /// <summary>
        /// Prefix for the progress label. It is switched from the user text to the group text
        /// between the two fallback requests.
        /// </summary>
        private string downloadingMsg = "";
        /// <summary>
        /// Started when a file transfer begins and stopped when the transfer completes.
        /// </summary>
        private Stopwatch stopWatch = new Stopwatch();
        /// <summary>
        /// One BindingSource is kept for the form's lifetime; each rebuild only swaps its
        /// DataSource to the new DataView.
        /// </summary>
        private BindingSource bs = new BindingSource();

        #endregion

        #region Constructor
        /// <summary>
        /// Creates the form without storing a connection, filling the priority entries or creating
        /// the status labels.
        /// </summary>
        public UserRegForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The connection is kept in c for every later request. The priority combo boxes are filled
        /// and the status labels created before the form can be shown.
        /// </summary>
        public UserRegForm(MelderiaConnection c)
        {
            InitializeComponent();
            this.c = c;
            PopPriorityBox();
            LoadLabelsForRecordStatus();
        }

        public UserRegForm(MelderiaConnection c, long xrtVersion)
            : this(c)
        {
        }

        /// <summary>
        /// Creates the three status labels at runtime. Each is placed inside its own group box,
        /// given the caption text for its record type, and subscribed to its own TextChanged
        /// handler.
        /// </summary>
        private void LoadLabelsForRecordStatus()
        {
            lblUserRecordStatus = new RecordStatusLabel(SU_TEXT);
            lblUserRecordStatus.AutoSize = true;
            lblUserRecordStatus.Parent = gbUserStatus;
            lblUserRecordStatus.Location = new Point(37, 21);
            lblUserRecordStatus.Size = new Size(46, 13);
            lblUserRecordStatus.TextChanged += new EventHandler(lblUserRecordStatus_TextChanged);

            lblGroupRecordStatus = new RecordStatusLabel(GROUP_TEXT);
            lblGroupRecordStatus.AutoSize = true;
            lblGroupRecordStatus.Parent = gbGroupStatus;
            lblGroupRecordStatus.Location = new Point(37, 21);
            lblGroupRecordStatus.Size = new Size(46, 13);
            lblGroupRecordStatus.TextChanged += new EventHandler(lblGroupRecordStatus_TextChanged);

            lblMultiGroupRecordStatus = new RecordStatusLabel(MULTI_TEXT);
            lblMultiGroupRecordStatus.AutoSize = true;
            lblMultiGroupRecordStatus.Parent = gbMultiGroupStatus;
            lblMultiGroupRecordStatus.Location = new Point(23, 21);
            lblMultiGroupRecordStatus.Size = new Size(46, 13);
            lblMultiGroupRecordStatus.TextChanged += new EventHandler(lblMultiGroupRecordStatus_TextChanged);
        }

        /// <summary>
        /// Exposes the form's tool strip, search box and grid to code outside the form.
        /// </summary>
        public ToolStrip ChildToolStrip 
        {
            get
            {
                return this.toolStrip1;
            }
        }

        public ToolStripTextBox ChildSearchBox 
        {
            get
            {
                return this.txtSearch;
            }
        }

        public DataGridView ChildListUsers
        {
            get
            {
                return this.dgvUsers;
            }
        }

        #endregion

        #region Forms Related Functions

        /// <summary>
        /// 
        ///     Helper Methods.
        /// 
        /// </summary>

        #region UserReg_Load - Manages inputs before the form is shown
        /// <summary>
        /// This event will occur before the form is displayed.
        /// 
        /// 1. Insert permanent modifications to the UI here
        /// 2. Load all relevant data as soon as possible before
        /// the form is displayed in order to have more accurate
        /// timings on Send/Connect related functions
        /// </summary>
        private void UserReg_Load(object sender, EventArgs e)
        {
            // Only the user panel is brought forward here. Records are loaded later, from the
            // Shown handler.
            ViewUserDetails();
        } 
        #endregion

        /// <summary>
        /// Fetches all records from the device while the record controls are disabled;
        /// SetDataHeader or UpdateLv enables them again. When a file header with a nonzero size
        /// arrives, the method returns at once and the download finishes in
        /// fileTransfer_TransferCompleted. Otherwise the fallback SendWait calls block the calling
        /// thread one after another. On a null reply while the form is visible, Retry calls this
        /// method again from within itself and Cancel closes the form.
        /// </summary>
        private void FormLoadUsers()
        {
            // The 5000 ms timeout applies only to the file-transfer request; the fallback requests
            // use 15000 ms.
            int timeout = 5000;  // default timeout
            // The progress counters are reset so that a retried download starts its percentage
            // from zero.
            totalBytesRecd = 0;
            totalPacketsRecd = 0;
            SetFormEnabled(false);

            bool exceptionReceived = false;
            SetMainMenu(false);

            // User Recs
            if (c != null)
            {
                // Use a File Transfer instead
                NnmTrans t = new NnmTrans(c);
                t.SetTimeout(timeout);
                NnmFileXferReq nfx = new NnmFileXferReq();
                nfx.FileType = (int)NetFileType.Users;

                // Save the User Rec file into this
                MelderiaNetMsg msg = t.SendWait(nfx);

                // Just because nothing is returned, we don't want to just
                // shut it down. We will try again if there is an exception,
                // otherwise we want it to return here...
                if (CheckAccess(msg))
                {
                    // CheckAccess returns true for a null reply, because null is not an NnmNak. A
                    // timed-out request therefore still reaches this branch and is treated as a
                    // failed load.
                    if (msg == null)
                    {
                        exceptionReceived = true;
                    }
                    else if (msg is NnmFileXferHdr)
                    {
                        // If file size is greater than 0, pop up the
                        // progress bar and download it
                        // otherwise, go on, like nothing happened...
                        if (((NnmFileXferHdr)msg).fileSize > 0)
                        {
                            downloadingMsg = "Downloading user records: ";
                            lblDownloading.Text = downloadingMsg + "0% complete";
                            pnlWaiting.Visible = true;

                            // The transfer runs on its own. PacketReceived drives the progress
                            // bar, and TransferCompleted parses the file and fills the grid, so
                            // nothing after this point waits for the data.
                            fileTransfer = new FileTransfer(c, (NnmFileXferHdr)msg);
                            fileTransfer.TransferCompleted += new FileTransferHandler(fileTransfer_TransferCompleted);
                            fileTransfer.PacketReceived += new FileTransferPacketHandler(fileTransfer_PacketReceived);
                            fileTransfer.Start();
                            stopWatch.Start();
                        }
                        else
                        {
                            // If there are no users, just try and set the headers
                            // should be that simple...
                            this.SetDataHeader();
                        }
                    }
                    else
                    {
                        
                        // Here, show the progress bar with a slightly different hook
                        // Only hook if we are not showing it, in this case we
                        // need to download both user and group, so we only need 1
                        // console for that.
                        downloadingMsg = "Downloading user records: ";
                        // Any non-null reply other than a file header lands here. The form then
                        // switches to separate requests for all user records and all group
                        // records.
                        lblDownloading.Text = downloadingMsg + "0% complete";
                        if (!pnlWaiting.Visible)
                        {
                            // These handlers are subscribed only while the panel is hidden.
                            // FormClosing removes the same two handlers, and the byte handler
                            // reacts only to NnmUserReturn traffic.
                            c.NnmReceived += new NnmHandler(c_NnmReceived);
                            c.msgFac.MessageByteReceived += new MsgProgressHandler(msgFac_MessageByteReceived);
                            // Reset the show console here so it does
                            // Pop up on every download...
                            pnlWaiting.Visible = true;
                        }
                        // A fresh transaction with a longer timeout is built for the bulk user
                        // request instead of reusing the first one.
                        t = new NnmTrans(c);
                        t.SetTimeout(15000);
                        t.SatisfyTimerOnMsgType = NnmUserReturn.OP_CODE;
                        trans = t; // transaction variable needs to be accessable by form close code

                        // The user and group requests differ only in RecordType; both send the
                        // same Id value.
                        NnmGetUser getUserMsg = new NnmGetUser();
                        getUserMsg.RecordType = (int)RecordType.User;
                        getUserMsg.Id = 0xFFFFFF;
                        msg = t.SendWait(getUserMsg); // timed_out returns as empty msg.
                        // A null reply ends in the retry prompt below. An access-denied Nak has
                        // already closed the form inside CheckAccess. Any other Nak shows an empty
                        // grid through SetDataHeader, and any other reply type counts as a
                        // failure.
                        if (msg == null)
                        {
                            exceptionReceived = true;
                        }
                        else if (CheckAccess(msg) == true)
                        {
                            if (msg is NnmUserReturn && c != null)
                            {
                                // Stays null unless a user reply was parsed; it is combined with
                                // the group records below.
                                List<MelderiaUnitRecord> tempUrecs = null;
                                if (msg is NnmUserReturn)
                                {
                                    NnmUserReturn uRet = (NnmUserReturn)msg;
                                    tempUrecs = MelderiaUnitRecord.ParseRecords(uRet.recs);
                                }

                                // The label is switched to the group text for the second request
                                // while the panel stays visible.
                                downloadingMsg = "Downloading group records: ";
                                lblDownloading.Text = downloadingMsg + "0% complete";
                                // A new transaction is built for the group request, with the same
                                // timeout and expected reply type as the user request.
                                t = new NnmTrans(c);
                                t.SetTimeout(15000);
                                t.SatisfyTimerOnMsgType = NnmUserReturn.OP_CODE;

                                getUserMsg = new NnmGetUser();
                                getUserMsg.RecordType = (int)RecordType.Group;
                                getUserMsg.Id = 0xFFFFFF;
                                msg = t.SendWait(getUserMsg); // timed_out returns as empty msg.
                                if (msg == null)
                                {
                                    exceptionReceived = true;
                                }
                                else if (CheckAccess(msg) == true)
                                {
                                    // A user-not-found Nak for the group request counts as an
                                    // empty group list, so the user records alone are shown.
                                    if ((msg is NnmUserReturn)
                                        || (msg is NnmNak
                                        && ((NnmNak)msg).NakReasonCode == (int)NnmNak.NAK_REASONS.NR_USER_NOT_FOUND))
                                    {
                                        List<MelderiaUnitRecord> tempGrecs = null;
                                        if (msg is NnmUserReturn)
                                        {
                                            NnmUserReturn gRet = (NnmUserReturn)msg;
                                            tempGrecs = MelderiaUnitRecord.ParseRecords(gRet.recs);
                                        }

                                        // Group records are appended after the user records. If
                                        // only groups were parsed they are used alone, and if
                                        // neither list exists nothing is passed to UpdateLv.
                                        // Example: 3 users and 2 groups give one list of 5
                                        // records, which the DataView later orders by type and Id.
                                        // An exception here does not set exceptionReceived, so it
                                        // raises no retry prompt.
                                        try
                                        {
                                            if (tempUrecs != null && tempGrecs != null)
                                            {
                                                tempUrecs.AddRange(tempGrecs);
                                            }
                                            else
                                            {
                                                if (tempGrecs != null)
                                                {
                                                    tempUrecs = tempGrecs;
                                                }
                                            }
                                            if (tempUrecs != null)
                                            {
                                                UpdateLv(tempUrecs);
                                            }
                                        }
                                        catch (Exception) {}
                                    }
                                }
                            }
                            else if (msg is NnmNak && c != null)
                            {
                                this.SetDataHeader();
                            }
                            else
                            {
                                exceptionReceived = true;
                            }
                        }
                    }

                    // Failures prompt only while the form is visible. Retry restarts the whole
                    // sequence, beginning again with the file-transfer request.
                    if (exceptionReceived && this.Visible)
                    {
                        if (MessageBox.Show("There was an error while loading users. Retry?",
                                            "Error loading users", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                        {
                            FormLoadUsers();
                        }
                        else
                        {
                            this.Close();
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("Error: No connection present.");
                this.Close();
            }
        }

        /// <summary>
        /// Builds an empty grid with the same columns, primary key and sort as UpdateLv, then
        /// re-enables the form. It is used when the device reports no records. The column list must
        /// stay in step with UpdateLv, because UpdateSelectedUser reads these columns from
        /// whichever table is bound.
        /// </summary>
        private void SetDataHeader()
        {
            // Totals and the lookup dictionary are cleared so that they match the empty table.
            totalUsers = 0;
            totalGroups = 0;
            totalMultiGroups = 0;
            allUsers.Clear();

            dtUsers = new DataTable();
            DataColumn theCol = new DataColumn();
            dtUsers.Columns.Add(new DataColumn(COL_KEY,
                                        typeof(string)));
            dtUsers.Columns.Add(new DataColumn(COL_KEY_TYPE,
                                        typeof(int)));
            dtUsers.Columns.Add(new DataColumn(COL_RECORD_TYPE,
                                        typeof(string)));
            dtUsers.Columns.Add(new DataColumn(COL_ID,
                                        typeof(int)));
            dtUsers.Columns.Add(new DataColumn(COL_ALIAS,
                                        typeof(string)));
            dtUsers.Columns.Add(new DataColumn(COL_PRIORITY,
                                        typeof(string)));
            dtUsers.Columns.Add(new DataColumn(COL_STATUS,
                                        typeof(string)));
            dtUsers.Columns.Add(new DataColumn(COL_SERIAL_NUMBER,
                                        typeof(string)));
            dtUsers.Columns.Add(new DataColumn(COL_MULTIGROUP_ID,
                                        typeof(int)));
            dtUsers.Columns.Add(new DataColumn(COL_NOTES,
                                        typeof(string)));
            dtUsers.Columns.Add(new DataColumn(COL_HIDDEN_ID,
                                        typeof(string)));
            dtUsers.Columns.Add(new DataColumn(COL_HIDDEN_MULTIGROUP_ID,
                                        typeof(string)));
            dtUsers.Columns.Add(new DataColumn(COL_HIDDEN_SAVEDBUTTON_TIMESTAMP,
                                        typeof(double)));
            // COL_KEY is the primary key, so two records with the same key string cannot both be
            // added to the table.
            dtUsers.PrimaryKey = new DataColumn[] { dtUsers.Columns[COL_KEY] };

            dvUsers = new DataView(dtUsers);
            // Rows are grouped by record-type value and ordered by Id within each group. Both sort
            // columns are ints, so Id 10 sorts after Id 9 rather than before it.
            dvUsers.Sort = COL_KEY_TYPE + ", " + COL_ID + " ASC";

            bs.DataSource = dvUsers;
            this.dgvUsers.DataSource = bs;
            // The key, the key type and the hidden copies stay in the table for lookups but are
            // not displayed. The hidden Id and multigroup columns hold the same numbers as text.
            this.dgvUsers.Columns[COL_KEY].Visible = false;
            this.dgvUsers.Columns[COL_KEY_TYPE].Visible = false;
            this.dgvUsers.Columns[COL_HIDDEN_ID].Visible = false;
            this.dgvUsers.Columns[COL_HIDDEN_MULTIGROUP_ID].Visible = false;
            this.dgvUsers.Columns[COL_HIDDEN_SAVEDBUTTON_TIMESTAMP].Visible = false;
        
            // With no records loaded, the user editor is disabled as well.
            if (totalUsers == 0)
            {
                pnlUserDetails.Enabled = false;
            }

            UpdateDisplayedTotals();

            pnlWaiting.Visible = false;
            splitContainer1.Enabled = true;
            SetFormEnabled(true);
            SetMainMenu(true);
        }

        /// <summary>
        /// Enables or disables the split container and every toolbar button and menu item that
        /// creates, finds, deletes or saves records, so nothing can act on the grid while it is
        /// being rebuilt. The form itself stays enabled, and FormClosing relies on that.
        /// </summary>
        private void SetFormEnabled(bool isEnabled)
        {
            splitContainer1.Enabled = isEnabled;
            ChildSearchBox.Enabled = isEnabled;
            tsbtnClearSearch.Enabled = isEnabled;
            tsbtnDelete.Enabled = isEnabled;
            tsbtnFind.Enabled = isEnabled;
            tsbtnNewGroup.Enabled = isEnabled;
            tsbtnNewMultiGroup.Enabled = isEnabled;
            tsbtnNewUser.Enabled = isEnabled;
            tsbtnSave.Enabled = isEnabled;
            findMultiToolStripMenuItem.Enabled = isEnabled;
            findToolStripMenuItem.Enabled = isEnabled;
            findToolStripMenuItem1.Enabled = isEnabled;
            findToolStripMenuItem2.Enabled = isEnabled;
            newMultiToolStripMenuItem.Enabled = isEnabled;
            newToolStripMenuItem.Enabled = isEnabled;
            newToolStripMenuItem1.Enabled = isEnabled;
            newToolStripMenuItem2.Enabled = isEnabled;     
        }

        /// <summary>
        ///         CheckAccess. 
        ///         
        ///         For use after interacting with device.
        ///         Check and make sure we are allowed to access, otherwise
        ///         let the user know ASAP and shut down the door with a Close()
        /// </summary>
        /// <param name="msg">MelderiaNetMsg returned from Device</param>
        private bool CheckAccess(MelderiaNetMsg msg)
        {
            // Only an access-denied Nak returns false; null and every other message return true.
            // Close is requested before returning, so callers only need to skip their remaining
            // work.
            bool accessAllowed = true;

            //We were told to Access Denied.
            if ((msg is NnmNak)
                && ((NnmNak)msg).NakReasonCode == (int)NnmNak.NAK_REASONS.NR_ACCESS_DENIED)
            {
                MessageBox.Show("Access Denied.");
                accessAllowed = false;
                this.Close();
            }

            return accessAllowed;
        }


        // Progress handlers
        private void fileTransfer_PacketReceived(int bytesRecd, int fileLen)
        {
            // Counts accumulate from the start of the transfer. fileLen is refreshed on each
            // packet before the bar is redrawn.
            totalBytesRecd += bytesRecd;
            totalPacketsRecd++;

            this.fileLen = fileLen;
            UpdateProgressBar();
        }

        private void UpdateProgressBar()
        {
            // Called from transfer threads; BeginInvoke re-enters this method on the UI thread.
            // The updatingProgressBar flag skips a redraw that starts while another is in
            // progress.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(this.UpdateProgressBar));
            }
            else
            {
                if (updatingProgressBar == false)
                {
                    updatingProgressBar = true;
                    // Maximum is set on every redraw from the latest fileLen. The clamp below
                    // keeps Value within Maximum, which ProgressBar requires.
                    pbDownloading.Maximum = fileLen;
                    if (totalBytesRecd > pbDownloading.Maximum)
                        totalBytesRecd = pbDownloading.Maximum;

                    pbDownloading.Value = totalBytesRecd;
                    // The integer cast truncates the percentage: 1023 of 2048 bytes shows 49%, and
                    // all 2048 bytes show 100%.
                    lblDownloading.Text = string.Format("{0}{1}% complete", downloadingMsg,
                        (int)((((double)totalBytesRecd) / ((double)fileLen)) * 100.0));
                    updatingProgressBar = false;
                }
            }
        }

        /// <summary>
        /// Runs when the file transfer ends. On success the received bytes are parsed and handed to
        /// UpdateLv, which moves itself onto the UI thread. On failure the prompt is queued on the
        /// UI thread.
        /// </summary>
        private void fileTransfer_TransferCompleted()
        {
            stopWatch.Stop();
            // A failed transfer leaves the grid empty; the user is offered a retry or a close.
            if (fileTransfer.TransferSuccessful)
            {
                byte[] ebufPase = fileTransfer.GetFileAsMS().ToArray();
                List<MelderiaUnitRecord> tempUrecs = null;
                tempUrecs = MelderiaUnitRecord.ParseRecords(ebufPase);
                UpdateLv(tempUrecs);
            }
            else
            {
                // Retry calls FormLoadUsers, which sends a new file-transfer request from the
                // beginning.
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    // FormClosing disables the form before stopping the transfer.
                    if (!this.Enabled)
                        return;
                    pnlWaiting.Visible = false;
                    if (MessageBox.Show("There was an error while loading users. Retry?",
                                        "Error loading users", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                    {
                        FormLoadUsers();
                    }
                    else
                    {
                        this.Close();
                    }
                }));
            }
        }

        /// <summary>
        /// Only NnmUserReturn traffic updates the panel, and at most once per
        /// downloadProgressDelay. Example: after an update at 0 ms, byte events at 100 ms and 250
        /// ms are dropped, and one at 260 ms updates the bar.
        /// </summary>
        private void msgFac_MessageByteReceived(int msgType, int msgLen, int rec)
        {
            // This progress variable will visually delay the progress
            // bar by a certain amount of time, since on fast networks, 
            // the progress bar was unreadable.
            if (msgType == NnmUserReturn.OP_CODE && 
                downloadProgressLast.AddMilliseconds(downloadProgressDelay) < DateTime.Now)
            {
                downloadProgressLast = DateTime.Now;
                PnlUpdate(msgType, msgLen, rec);
            }
        }
        /// <summary>
        /// Replaces the grid contents with the given records on the UI thread. The argument is
        /// typed object so it can pass through BeginInvoke's object array; it is read back as a
        /// List&lt;MelderiaUnitRecord&gt;.
        /// </summary>
        private void UpdateLv(object tempUrecs)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(
                    new MethodInvokerWithParam(this.UpdateLv), new object[] { tempUrecs }
                    );
            }
            else
            {
                // Totals and allUsers are emptied first so the rebuild starts from nothing. The
                // totalUsers check further down reads the value only after every record has been
                // added.
                totalUsers = 0;
                totalGroups = 0;
                totalMultiGroups = 0;
                allUsers.Clear();

                dtUsers = new DataTable();
                if (dtUsers != null)
                {
                    List<MelderiaUnitRecord> urecs = tempUrecs as List<MelderiaUnitRecord>;
                    DataRow dr;

                    DataColumn theCol = new DataColumn();
                    dtUsers.Columns.Add(new DataColumn(COL_KEY,
                                                typeof(string)));
                    dtUsers.Columns.Add(new DataColumn(COL_KEY_TYPE,
                                                typeof(int)));
                    dtUsers.Columns.Add(new DataColumn(COL_RECORD_TYPE,
                                                typeof(string)));
                    dtUsers.Columns.Add(new DataColumn(COL_ID,
                                                typeof(int)));
                    dtUsers.Columns.Add(new DataColumn(COL_ALIAS,
                                                typeof(string)));
                    dtUsers.Columns.Add(new DataColumn(COL_PRIORITY,
                                                typeof(string)));
                    dtUsers.Columns.Add(new DataColumn(COL_STATUS,
                                                typeof(string)));
                    dtUsers.Columns.Add(new DataColumn(COL_SERIAL_NUMBER,
                                                typeof(string)));
                    dtUsers.Columns.Add(new DataColumn(COL_MULTIGROUP_ID,
                                                typeof(int)));
                    dtUsers.Columns.Add(new DataColumn(COL_NOTES,
                                                typeof(string)));
                    dtUsers.Columns.Add(new DataColumn(COL_HIDDEN_ID,
                                                typeof(string)));
                    dtUsers.Columns.Add(new DataColumn(COL_HIDDEN_MULTIGROUP_ID,
                                                typeof(string)));
                    dtUsers.Columns.Add(new DataColumn(COL_HIDDEN_SAVEDBUTTON_TIMESTAMP,
                                                typeof(double)));
                    dtUsers.PrimaryKey = new DataColumn[] { dtUsers.Columns[COL_KEY] };

                    // Each row is filled and added before AddDataRecord runs for the same record.
                    // A duplicate key throws from Rows.Add before AddDataRecord is reached for
                    // that record.
                    foreach (MelderiaUnitRecord ur in urecs)
                    {
                        dr = dtUsers.NewRow();
                        UpdateDataRowWithUnitRecord(ur, dr);
                        dtUsers.Rows.Add(dr);
                        AddDataRecord(ur);           
                    }

                    // The view and binding are rebuilt each time, so any RowFilter set on the
                    // previous view is not carried over.
                    dvUsers = new DataView(dtUsers);
                    dvUsers.Sort = COL_KEY_TYPE + ", " + COL_ID + " ASC";

                    bs.DataSource = dvUsers;
                    this.dgvUsers.DataSource = bs;

                    // The grid creates its columns from the new source while messages are
                    // processed. This loop therefore pumps messages until the columns exist or
                    // FormClosing sets cancelUpdateListView, and other event handlers can run
                    // while it waits.
                    while (dgvUsers.ColumnCount == 0 && !cancelUpdateListView)
                    {
                        Application.DoEvents();
                    }
                    if (dgvUsers.ColumnCount > 0)
                    {
                        this.dgvUsers.Columns[COL_KEY].Visible = false;
                        this.dgvUsers.Columns[COL_KEY_TYPE].Visible = false;
                        this.dgvUsers.Columns[COL_HIDDEN_ID].Visible = false;
                        this.dgvUsers.Columns[COL_HIDDEN_MULTIGROUP_ID].Visible = false;
                        this.dgvUsers.Columns[COL_HIDDEN_SAVEDBUTTON_TIMESTAMP].Visible = false;

                        if (totalUsers == 0)
                        {
                            pnlUserDetails.Enabled = false;
                        }

                        UpdateDisplayedTotals();

                        // The first row of the sorted view is selected, and CheckForNewSelection
                        // runs, so that an editor shows a record straight away.
                        if (dtUsers.Rows.Count > 0)
                        {
                            dgvUsers.Rows[0].Selected = true;
                            CheckForNewSelection();
                        }

                        pnlWaiting.Visible = false;
                        SetFormEnabled(true);
                    }
                    else
                    {
                        // The grid still has no columns here only when cancelUpdateListView
                        // stopped the wait, so the rebuild is not repeated while closing.
                        if (!cancelUpdateListView)
                            UpdateLv(tempUrecs);
                    }
                }
                else
                {
                    UpdateLv(tempUrecs);
                }
            }
            SetMainMenu(true);
        }

        private void UpdateDisplayedTotals()
        {
            lblTotalUsers.Text = totalUsers.ToString();
            lblTotalGroups.Text = totalGroups.ToString();
            lblTotalMultiGroups.Text = totalMultiGroups.ToString();
            
        }

        /// <summary>
        /// Copies one record into a grid row. Fields shared by all record types are written first.
        /// Serial number and multigroup id are set only for user records and stay DBNull for groups
        /// and multigroups.
        /// </summary>
        private void UpdateDataRowWithUnitRecord(MelderiaUnitRecord ur, DataRow dr)
        {
            dr[COL_KEY] = ur.GetKey();
            dr[COL_KEY_TYPE] = ur.GetRecordType();
            dr[COL_ID] = ur.Id;
            dr[COL_ALIAS] = ur.Alias;
            // Priority is shown reversed: 1 becomes 8, 3 becomes 6, 9 becomes 0, and 0 is shown as
            // 8. The number goes into a string column, so it is stored as its text.
            dr[COL_PRIORITY] = ur.Priority == 0 ? 8 : Math.Abs(ur.Priority - 9);
            dr[COL_STATUS] = ur.IsDisabled() ? "Disabled" : "Enabled";
            dr[COL_NOTES] = ur.Notes;
            dr[COL_HIDDEN_ID] = ur.Id.ToString();
            switch (ur.GetRecordType())
            {
                case (int)RecordType.User:
                    // User records are read as MelderiaSu to reach the serial number and
                    // multigroup id.
                    MelderiaSu su = ur as MelderiaSu;
                    dr[COL_RECORD_TYPE] = SU_TEXT;
                    dr[COL_SERIAL_NUMBER] = su.SerialNo;
                    dr[COL_MULTIGROUP_ID] = su.MultiGroupId;
                    dr[COL_HIDDEN_MULTIGROUP_ID] = su.MultiGroupId.ToString();
                    break;
                case (int)RecordType.Group:
                    dr[COL_RECORD_TYPE] = GROUP_TEXT;
                    break;
                case (int)RecordType.MultiGroup:
                    dr[COL_RECORD_TYPE] = MULTI_TEXT;
                    break;
            }

            // A pending save click stamps only the next row written: the flag is cleared here, and
            // the same value is kept in lastClickedSaveBtnTime. Because the TimeSpan is built from
            // DateTime.Now.Ticks, the value is local time in milliseconds counted from
            // DateTime.MinValue.
            if (isClickSaveButton == true)
            {
                TimeSpan ts = new TimeSpan(DateTime.Now.Ticks);
                double tsMilliseconds = ts.TotalMilliseconds;
                dr[COL_HIDDEN_SAVEDBUTTON_TIMESTAMP] = tsMilliseconds;
                isClickSaveButton = false;
                lastClickedSaveBtnTime = tsMilliseconds;
            }
            else
            {
                // Every other row carries 0, which UpdateSelectedUser reads back as a double.
                dr[COL_HIDDEN_SAVEDBUTTON_TIMESTAMP] = 0;
                
            }   
        }

        /// <summary>
        /// Shows the progress of a message-level download and is marshalled to the UI thread like
        /// the other progress updates. Maximum is msgLen + 1 and rec is clamped to msgLen, so Value
        /// stays below Maximum. The label rounds instead: 300 of 1000 shows 30%, and 999 of 1000
        /// shows 100%.
        /// </summary>
        private void PnlUpdate(int msgType, int msgLen, int rec)
        {
            if (pbDownloading.InvokeRequired)
            {
                this.BeginInvoke(
                    new AsyncPnlUpdate(this.PnlUpdate), new object[] { msgType, msgLen, rec }
                    );
            }
            else
            {
                pbDownloading.Minimum = 0;
                pbDownloading.Maximum = msgLen + 1;
                if (rec > msgLen)
                    rec = msgLen;

                pbDownloading.Value = rec;
                lblDownloading.Text = downloadingMsg + string.Format("{0}% complete",
                    Math.Round((((double)rec) / ((double)msgLen)) * 100.0, 0));
            }
        }

        private void c_NnmReceived(object sender, MelderiaNetMsg msg)
        {
        }

        #region Close - Manages Connections and Click Events on the form close.
        /// <summary>
        /// Occurs when you try and close the user form.
        /// </summary>
        private void UserRegForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The work runs only while the form is enabled. Enabled is cleared before cleanup, so
            // any later FormClosing, including one raised by Close calls made afterwards, passes
            // straight through.
            if (this.Enabled)
            {
                // No changes, close
                if ((this.gs == RecordStatus.Clean && this.us == RecordStatus.Clean && this.ms == RecordStatus.Clean) ||
                    MessageBox.Show("There are unsaved changes pending. Would you like to discard these changes and continue?", "Changes have not been saved!", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    // Disabling first also makes a queued transfer-failure callback skip its
                    // prompt. Next, the transfer is stopped and any waiting UpdateLv loop is
                    // released, before the handlers are removed and the records are cleaned up.
                    this.Enabled = false;
                    if (fileTransfer != null)
                        fileTransfer.Stop();

                    cancelUpdateListView = true;
                    // Cancel exists, disconnect DONT Dispose.
                    if (c != null)
                    {
                        // Each handler is removed with a new delegate for the same method on this
                        // form, which matches the delegate added in FormLoadUsers.
                        c.NnmReceived -= new NnmHandler(c_NnmReceived);
                        c.msgFac.MessageByteReceived -= new MsgProgressHandler(msgFac_MessageByteReceived);
                        int unread = c.msgFac.readMsgs.Count;
                    }

                    CleanRecords();
                }
                else
                {
                    // Answering No or Cancel keeps the form open with its edits.
                    e.Cancel = true;
                }

                // The main menu is re-enabled whether the close goes ahead or is cancelled.
                this.SetMainMenu(true);
            }
        }  // END Close - Manages Connections and Click Events on the form close. ----------
        #endregion

        #region UserReg_Shown
        /// <summary>
        /// Loading starts here rather than in Load, so the window is on screen, and Visible is
        /// true, before the blocking requests and any retry prompt run.
        /// </summary>
        private void UserRegForm_Shown(object sender, EventArgs e)
        {
            FormLoadUsers();
        }
        #endregion

        #region UpdateSelectedUser
        /// <summary>
        /// Loads the selected row's record into its editor. A row is used only if it has a key. The
        /// key type chooses the panel, and a key missing from allUsers or an unknown type leaves
        /// the current editor unchanged. lastClickedSaveBtnTime is taken from the row even when the
        /// lookup fails.
        /// </summary>
        private void UpdateSelectedUser()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(
                    new MethodInvoker(this.UpdateSelectedUser)
                    );
            }
            else
            {
                if (this.dgvUsers.SelectedRows.Count > 0
                    && this.dgvUsers.SelectedRows[0].Cells[COL_KEY].Value != DBNull.Value
                    && this.dgvUsers.SelectedRows[0].Cells[COL_KEY].Value != null)
                {
                    lstUsersCurIndex = this.dgvUsers.SelectedRows[0].Index;

                    String selectedKey = this.dgvUsers.SelectedRows[0].Cells[COL_KEY].Value.ToString();
                    // The key-type and timestamp cells are cast directly, which relies on the int
                    // and double column types built by UpdateLv and SetDataHeader.
                    int selectedKeyType = (int)this.dgvUsers.SelectedRows[0].Cells[COL_KEY_TYPE].Value;
                    lastClickedSaveBtnTime = (double)this.dgvUsers.SelectedRows[0].Cells[COL_HIDDEN_SAVEDBUTTON_TIMESTAMP].Value;

                    switch (selectedKeyType)
                    {
                        case (int)RecordType.User:
                            MelderiaUnitRecord ur = null;
                            if (allUsers.TryGetValue(selectedKey, out ur))
                            {
                                // The panel is switched before its fields are filled.
                                this.ViewUserDetails();
                                this.UpdateUserDetails(ur as MelderiaSu);
                            }
                            break;
                        case (int)RecordType.Group:
                            MelderiaUnitRecord g = null;
                            if (allUsers.TryGetValue(selectedKey, out g))
                            {
                                this.ViewGroupDetails();
                                this.UpdateGroupDetails(g as MelderiaGroup);
                            }
                            break;
                        case (int)RecordType.MultiGroup:
                            MelderiaUnitRecord p = null;
                            if (allUsers.TryGetValue(selectedKey, out p))
                            {
                                this.ViewMultiGroupDetails();
                                this.UpdateMultiGroupDetails(p as MelderiaPrimaryGroup);
                            }
                            break;
                    } 
                }
            }
        }
        #endregion

        #region UpdateUserDetails
        /// <summary>
        /// Fills the group editor from a record and marks it Clean. The record's TimeStamp is kept
        /// in the Id box's Tag, and the Id box is locked while an existing record is shown. Save is
        /// disabled and Delete enabled. The groupDirty snapshot is taken last, after every control
        /// holds the loaded values.
        /// </summary>
        private void UpdateGroupDetails(MelderiaGroup g)
        {
            this.recVersion = g.recVersion;
            this.txtGroupId.Text = g.Id.ToString();
            this.txtGroupId.Tag = g.TimeStamp;
            this.txtGroupAlias.Text = g.Alias;
            this.txtGroupNotes.Text = g.Notes;
            this.cmbGroupPriority.SelectedIndex = GetCmbPriorityIndex(g.Priority);
            this.lblGroupRecordStatus.RecordStatus = !g.IsDisabled();

            this.gs = RecordStatus.Clean;
            this.txtGroupId.Enabled = false;
            this.btnGroupSave.Enabled = false;
            this.btnGroupDelete.Enabled = true;

            this.groupDirty = GetGroupString();
        }

        /// <summary>
        /// Follows the same steps and order as UpdateGroupDetails, using the multigroup status,
        /// controls and multiDirty snapshot.
        /// </summary>
        private void UpdateMultiGroupDetails(MelderiaPrimaryGroup p)
        {
            this.recVersion = p.recVersion;
            this.txtMultiGroupId.Text = p.Id.ToString();
            this.txtMultiGroupId.Tag = p.TimeStamp;
            this.txtMultiAlias.Text = p.Alias;
            this.txtMultiNotes.Text = p.Notes;
            this.cmbMultiPriority.SelectedIndex = GetCmbPriorityIndex(p.Priority);
            this.lblMultiGroupRecordStatus.RecordStatus = !p.IsDisabled();

            this.ms = RecordStatus.Clean;
            this.txtMultiGroupId.Enabled = false;
            this.btnMultiSave.Enabled = false;
            this.btnMultiDelete.Enabled = true;

            this.multiDirty = GetMultiString();
        }

        /// <summary>
        /// Fills the user editor from a MelderiaSu. It then sets the select-all box from the
        /// sixteen option boxes before marking the user Clean and taking the userDirty snapshot, so
        /// the snapshot includes the final checkbox states.
        /// </summary>
        private void UpdateUserDetails(MelderiaSu su)
        {
            this.recVersion = su.recVersion;            
            this.txtUserId.Text = su.Id.ToString();
            this.txtUserId.Tag = su.TimeStamp;
            this.txtUserAlias.Text = su.Alias;
            this.txtUserNotes.Text = su.Notes;
            this.lblUserRecordStatus.RecordStatus = !su.IsDisabled();

            this.txtEsn.Text = su.SerialNo;
            // A multigroup Id of 0 selects the none option and clears the box.
            if (su.MultiGroupId == 0)
            {
                this.rbMultigroupIdNone.Checked = true;
                this.txtUserMultigroupId.Clear();
            }
            else
            {
                this.rbMultigroupIdUse.Checked = true;
                this.txtUserMultigroupId.Text = su.MultiGroupId.ToString();
            }

            // Emergency revert chooses one of three radio buttons. A value of 0 selects none, a
            // value equal to the multigroup Id selects the multigroup option, and any other value
            // is written out. Example: multigroup 5 with revert 5 selects the multigroup option
            // and leaves the revert box as it was, while revert 7 shows 7. When both are 0, the
            // first case applies.
            if (su.EmergencyRevertGroupId == 0)
            {
                this.rbEmergencyRevertNone.Checked = true;
                this.txtUserEmergencyRevertGroup.Clear();
            }
            else if (su.MultiGroupId == su.EmergencyRevertGroupId)
            {
                this.rbEmergencyRevertUseMultigroup.Checked = true;
            }
            else
            {
                this.rbEmergencyRevertUse.Checked = true;
                this.txtUserEmergencyRevertGroup.Text = su.EmergencyRevertGroupId.ToString();
            }

            this.cmbPriority.SelectedIndex = GetCmbPriorityIndex(su.Priority);

            this.cbGps.Checked = su.IsGps();
            this.cbText.Checked = su.IsText();
            this.cbSwa.Checked = su.IsSwa();
            this.cbSwt.Checked = su.IsSwt();
            this.cbPci.Checked = su.IsPci();
            this.cbPcr.Checked = su.IsPcr();
            this.cbMci.Checked = su.IsFci();
            this.cbCai.Checked = su.IsCai();
            this.cbRci.Checked = su.IsRci();
            this.cbRmi.Checked = su.IsRmi();
            this.cbRmr.Checked = su.IsRmr();
            this.cbDi.Checked = su.IsDi();
            this.cbDr.Checked = su.IsDr();
            this.cbEi.Checked = su.IsEi();
            this.cbEr.Checked = su.IsEr();
            this.cbEmi.Checked = su.IsEmi();

            CheckAllOptions();

            this.us = RecordStatus.Clean;
            this.txtUserId.Enabled = false;
            this.btnUserSave.Enabled = false;
            this.btnUserDelete.Enabled = true;

            this.userDirty = GetUserString();
        }

        /// <summary>
        /// Sets cbSelectAll to match the sixteen option boxes. disableSelectAll is true only while
        /// this assignment runs.
        /// </summary>
        private void CheckAllOptions()
        {
            if (AllUserOptionsChecked())
            {
                disableSelectAll = true;
                this.cbSelectAll.Checked = true;
                disableSelectAll = false;
            }
            else
            {
                disableSelectAll = true;
                this.cbSelectAll.Checked = false;
                disableSelectAll = false;
            }
        }

        /// <summary>
        /// True only when all sixteen option boxes are checked; a single cleared box makes it
        /// false.
        /// </summary>
        private bool AllUserOptionsChecked()
        {
            return
                this.cbGps.Checked &&
                this.cbText.Checked &&
                this.cbSwa.Checked &&
                this.cbSwt.Checked &&
                this.cbPci.Checked &&
                this.cbPcr.Checked &&
                this.cbMci.Checked &&
                this.cbCai.Checked &&
                this.cbRci.Checked &&
                this.cbRmi.Checked &&
                this.cbRmr.Checked &&
                this.cbDi.Checked &&
                this.cbDr.Checked &&
                this.cbEi.Checked &&
                this.cbEr.Checked &&
                this.cbEmi.Checked;
        }

        #endregion

        #region View Changes
        /// <summary>
        /// Each View method records the record type in rt, brings its panel to the front to fill
        /// the area, and disables the other two panels, so only one editor accepts input.
        /// </summary>
        private void ViewGroupDetails()
        {
            this.rt = RecordType.Group;

            this.pnlGroupDetails.Enabled = true;
            this.pnlGroupDetails.BringToFront();
            this.pnlGroupDetails.Dock = DockStyle.Fill;

            this.pnlUserDetails.Enabled = false;
            this.pnlMultiGroup.Enabled = false;            
        }

        private void ViewUserDetails()
        {
            this.rt = RecordType.User;

            this.pnlUserDetails.Enabled = true;
            this.pnlUserDetails.BringToFront();
            this.pnlUserDetails.Dock = DockStyle.Fill;

            this.pnlGroupDetails.Enabled = false;
            this.pnlMultiGroup.Enabled = false;            
        }

        private void ViewMultiGroupDetails()
        {
            this.rt = RecordType.MultiGroup;

            this.pnlMultiGroup.Enabled = true;
            this.pnlMultiGroup.BringToFront();
            this.pnlMultiGroup.Dock = DockStyle.Fill;

            this.pnlUserDetails.Enabled = false;
            this.pnlGroupDetails.Enabled = false;            
        }

        /// <summary>
        /// 
        ///     Sanity Checks
        /// 
        /// </summary>

        #region Check Int Ranges
        private bool CheckIntRanges(String field, TextBox obj, int min, uint max)
        {
            // Returns true when obj holds an integer within min..max, and clears its error icon.
            // Otherwise it sets an error naming the field and the range. Text outside the int
            // range fails TryParse and is reported as not a number. Example with min 1 and max
            // 100: "50" passes, "150" is out of range, and "abc" is not a number.
            int val;
            bool hasError = false;
            if (Int32.TryParse(obj.Text, out val))
            {
                // Comparing int with uint widens both to long, so a negative entry is compared by
                // its true value and caught by the min test.
                if (val > max || val < min)
                {
                    this.userRegError.SetError(obj, "Error: Value out of range. \n\nField: "
                                                    + field + "\nMIN: " + min + "\nMAX: " + max);
                    hasError = true;
                }
                else
                {
                    this.userRegError.SetError(obj, "");
                }
            }
            else
            {
                this.userRegError.SetError(obj, "Error: Value must be a number. \n\nField: " + field + "\nMIN: " + min + "\nMAX: " + max);
                hasError = true;
            }

            return !hasError;
        }
        #endregion

        #region Check User Errors
        /// <summary>
        /// Every validator runs, because |= does not short-circuit, so each field has its error
        /// icon set or cleared in one pass. The result is true only if all of them pass. The group
        /// and multigroup checks below follow the same pattern.
        /// </summary>
        private bool CheckForUserErrors()
        {
            bool foundError = false;

            foundError |= !this.ValUserMultiGroupId();
            foundError |= !this.ValUserAlias();
            foundError |= !this.ValUserId();
            foundError |= !this.ValUserNotes();
            foundError |= !this.ValPriority();
            foundError |= !this.ValUserEmergencyRevertGroup();

            return !foundError;
        }

        private bool CheckForGroupErrors()
        {
            bool foundError = false;

            foundError |= !this.ValGroupAlias();
            foundError |= !this.ValGroupId();
            foundError |= !this.ValGroupNotes();
            foundError |= !this.ValGroupPriority();

            return !foundError;
        }

        private bool CheckForMultiGroupErrors()
        {
            bool foundError = false;

            foundError |= !this.ValMultiGroupAlias();
            foundError |= !this.ValMultiGroupId();
            foundError |= !this.ValMultiGroupNotes();
            foundError |= !this.ValMultiPriority();

            return !foundError;
        }
        #endregion

        /// <summary>
        /// This handler never sets e.Cancel, so focus can leave the field whatever ValEsn returns.
        /// </summary>
        private void txtEsn_Validating(object sender, CancelEventArgs e)
        {
            this.ValEsn();
        }


        #endregion
        #endregion
    }
}
