/*
 * Downloads a remote event log over a Melderia connection, or loads a local archive file, and
 * shows its events in a virtual-mode grid beside a year/month/day tree used to narrow the date
 * scope. The file's data is handed to an EventDataMgr, which indexes, scopes, sorts and exports it
 * and reports back through events, some of which may arrive off the UI thread. Those handlers
 * re-post themselves with BeginInvoke before touching controls. downloadingInProgress and
 * archiveLoadInProgress tell handleIndexingCompleted which labels to fill. isUpdating blanks grid
 * cells while the scope changes. The percentage counters are shared by the download, indexing and
 * export progress displays.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using NnmMessaging;
using NnmMessaging.Connections;
using NnmMessaging.FileXfer;
using NnmMessaging.UserRole;

namespace SollaTra.EventLogViewer {
    public partial class NewEventViewer : Form {
        /// <summary>
        /// The archive folder is kept under myPath. The downloaded log goes to the library's temp
        /// file, so appDataTempPath, the role and the config are not used here.
        /// </summary>
        public NewEventViewer(MelderiaConnection con, UserRolesEnum userRole, string myPath, string appDataTempPath, MelderiaConfig lastKnownConfig) {
            // The designer builds every control before anything here touches them. The connection
            // is kept in a field because each remote request (NnmTrans, FileTransfer) is built
            // from it.
            InitializeComponent();
            this.con = con;
            // eventArchiveFolder is a static on EventArchiver, so every viewer instance shares it.
            // It ends in a backslash because the CSV export appends a subfolder name to it by
            // plain concatenation.
            EventArchiver.eventArchiveFolder = myPath + "\\Event Logs\\";

            // The columns must exist before handleIndexingCompleted sets a row count, or
            // CellValueNeeded would have no column index to pass to the manager.
            LoadEventLogControls();
        }

        /// <summary>
        /// Builds the tree root and one grid column per name from EventDataMgr.GetColNames. The
        /// header click handler casts a column index straight to EVENT_DATA_COLUMNS, so the names
        /// must come back in the enum's order. The lookups below use EnumStringer strings as column
        /// keys, so each enum value's string must match a returned name. An unknown key yields a
        /// null column and throws here.
        /// </summary>
        private void LoadEventLogControls() {
            // init ctls
            initTvControl();

            // add columns
            List<string> cols = EventDataMgr.GetColNames();
            for (int i = 0; i < cols.Count; i++) {
                // Each name serves as both the column key used in lookups and the header text.
                dgvEventDetails.Columns.Add(cols[i], cols[i]);
            }
            // Programmatic sort mode stops the grid from sorting on its own. The header click
            // handler sets the glyph itself and asks the manager to reorder the rows.
            dgvEventDetails.Columns[EnumStringer.GetEnumValueAsString(EVENT_DATA_COLUMNS.COL_TIMESTAMP)].SortMode = DataGridViewColumnSortMode.Programmatic;
            dgvEventDetails.Columns[EnumStringer.GetEnumValueAsString(EVENT_DATA_COLUMNS.COL_TIMESTAMP)].Width = 160;

            dgvEventDetails.Columns[EnumStringer.GetEnumValueAsString(EVENT_DATA_COLUMNS.COL_EVENTTYPE)].SortMode = DataGridViewColumnSortMode.Programmatic;
            dgvEventDetails.Columns[EnumStringer.GetEnumValueAsString(EVENT_DATA_COLUMNS.COL_EVENTTYPE)].Width = 130;

            dgvEventDetails.Columns[EnumStringer.GetEnumValueAsString(EVENT_DATA_COLUMNS.COL_DETAILS)].SortMode = DataGridViewColumnSortMode.Programmatic;
            dgvEventDetails.Columns[EnumStringer.GetEnumValueAsString(EVENT_DATA_COLUMNS.COL_DETAILS)].MinimumWidth = 400;
            // The details column fills whatever width is left but never drops below 400 pixels, so
            // a narrow window scrolls sideways instead of squeezing the text.
            dgvEventDetails.Columns[EnumStringer.GetEnumValueAsString(EVENT_DATA_COLUMNS.COL_DETAILS)].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // finish up
            panel2.Enabled = true;
        }

        /// <summary>
        /// Resets the tree to a single untagged "All Events" root. AfterSelect is detached first,
        /// so selecting the root here and clearing nodes cannot start a scope change.
        /// populateTvControls attaches it again once the date nodes exist. lastTvDateYear is
        /// cleared so the next date added starts a fresh year chain.
        /// </summary>
        private void initTvControl(){
            lastTvDateYear = "";
            tvEvents.AfterSelect -= new TreeViewEventHandler(tvEvents_AfterSelect);
            tvEvents.BeginUpdate();
            tvEvents.Nodes.Clear();
            // Keeps the selected date visible while focus is in the grid.
            tvEvents.HideSelection = false;

            TreeNode n = new TreeNode("All Events");
            tvEvents.Nodes.Add(n);
            // The root carries no Tag, so when it is selected later, tvEvents_AfterSelect keeps
            // its full DateTime.MinValue to MaxValue range.
            tvEvents.SelectedNode = n;

            tvEvents.EndUpdate();
        }

        /// <summary>
        /// Zeroes the three counters shared by the byte-based download progress, the indexing
        /// progress and the CSV export progress, so each phase starts its percentage from 0.
        /// </summary>
        private void initPercentageCalculators() {
            totalItemsToIndex = 0;
            itemsIndexedCount = 0;
            lastPercentageOfItemsIndexed = 0;
        }

        /////////////////////////////
        // ctl events
        private void NewEventViewer_Shown(object sender, EventArgs e) {
            panel2.Enabled = true;
        }

        /// <summary>
        /// Stops and disposes any transfer this form created, then restores the parent's main menu,
        /// which DownloadEventLogs disables.
        /// </summary>
        private void NewEventViewer_FormClosing(object sender, FormClosingEventArgs e) {
            if (fileTransfer != null) {
                fileTransfer.Stop();
                fileTransfer.Dispose();
            }
            SetMainMenu(true);
        }

        /// <summary>
        /// Detaches all nine progress, sort and export handlers from the old manager before
        /// replacing it. Without this, late events from a manager that is no longer shown would
        /// still drive this form's progress bar and grid. The same nine are then attached to the
        /// new one. newEventDataMgr must not be null, because it is dereferenced right after the
        /// swap.
        /// </summary>
        private void switchEventDataMgr(EventDataMgr newEventDataMgr) {
            // disconnect existing
            if (eventDataMgr != null) {
                eventDataMgr.IndexingStarted -= new IndexingStartHandler(eventDataMgr_IndexingStarted);
                eventDataMgr.ItemIndexed -= new ItemIndexedHandler(eventDataMgr_ItemIndexed);
                eventDataMgr.IndexingCompleted -= new EventHandler(eventDataMgr_IndexingCompleted);
                eventDataMgr.SortingStarted -= new EventHandler(eventDataMgr_SortingStarted);
                eventDataMgr.SortingCompleted -= new EventHandler(eventDataMgr_SortingCompleted);

                eventDataMgr.CSVExportStarted -= new IndexingStartHandler(eventDataMgr_CSVExportStarted);
                eventDataMgr.CSVItemOutput -= new ItemIndexedHandler(eventDataMgr_CSVItemOutput);
                eventDataMgr.CSVExportCompleted -= new EventHandler(eventDataMgr_CSVExportCompleted);
                eventDataMgr.CSVExportError -= new CSVExportEventHandler(eventDataMgr_CSVExportError);
            }
            // The field is replaced between detaching and attaching, so each handler stays bound
            // to exactly one manager.
            eventDataMgr = newEventDataMgr;

            // connect new
            eventDataMgr.IndexingStarted += new IndexingStartHandler(eventDataMgr_IndexingStarted);
            eventDataMgr.ItemIndexed += new ItemIndexedHandler(eventDataMgr_ItemIndexed);
            eventDataMgr.IndexingCompleted += new EventHandler(eventDataMgr_IndexingCompleted);
            eventDataMgr.SortingStarted += new EventHandler(eventDataMgr_SortingStarted);
            eventDataMgr.SortingCompleted += new EventHandler(eventDataMgr_SortingCompleted);

            eventDataMgr.CSVExportStarted += new IndexingStartHandler(eventDataMgr_CSVExportStarted);
            eventDataMgr.CSVItemOutput += new ItemIndexedHandler(eventDataMgr_CSVItemOutput);
            eventDataMgr.CSVExportCompleted += new EventHandler(eventDataMgr_CSVExportCompleted);
            eventDataMgr.CSVExportError += new CSVExportEventHandler(eventDataMgr_CSVExportError);
        }

        private void btnDownloadEventLogs_Click(object sender, EventArgs e) {
            DownloadEventLogs();
        }

        /// <summary>
        /// Sends an event-log-info request with a 10 second timeout. Returns the reported size in
        /// bytes, or -1 when the reply is missing or is not an NnmEventLogInfoResp. Callers read -1
        /// as an error and 0 as an empty log. On success only the size label is updated here.
        /// </summary>
        private int GetRemoteLogInfo() {
            int fileSize = -1;
            NnmTrans nnmTrans = new NnmTrans(con);
            nnmTrans.SetTimeout(10 * 1000);
            MelderiaNetMsg retObj = nnmTrans.SendWait(new NnmEventLogInfo());
            NnmEventLogInfoResp logInfo = retObj as NnmEventLogInfoResp;

            if (logInfo != null) {
                fileSize = (int)logInfo.Size;
                lblRemoteSize.Text = GetSize(logInfo.Size);
            } else {
                lblRemoteCount.Text = "n/a";
                lblRemoteSize.Text = "n/a";
            }
            return fileSize;
        }

        /// <summary>
        /// Divides by 1024 at most twice, with integer division that truncates. A value must be
        /// strictly above 1024 to move up a unit. Example: 5,000,000 becomes 4882 KB, then 4 MB,
        /// giving "4 MB". 1024 stays "1024 Bytes", and 1025 gives "1 KB".
        /// </summary>
        private string GetSize(long size) {
            string i = "Bytes";
            if (size > 1024) {
                size /= 1024;
                i = "KB";
            }
            if (size > 1024) {
                size /= 1024;
                i = "MB";
            }
            return String.Format("{0} {1}", size, i);
        }

        /// <summary>
        /// Runs the download in three steps: query the remote size, request a transfer header, then
        /// start a FileTransfer into a temp file. Indexing starts only after the transfer
        /// completes. panel2 is disabled here and re-enabled by whichever branch ends the attempt:
        /// an error branch below, a failed transfer, or handleIndexingCompleted.
        /// </summary>
        private void DownloadEventLogs() {
            // disable main menu during download
            SetMainMenu(false);

            // clear sort sequence indicator icon
            clearColSortOrders();
            // Clears every glyph and marks the timestamp column ascending, so the next click on
            // that header asks the manager for DESCENDING.
            dgvEventDetails.Columns[EnumStringer.GetEnumValueAsString(EVENT_DATA_COLUMNS.COL_TIMESTAMP)].HeaderCell.SortGlyphDirection = SortOrder.Ascending;


            panel2.Enabled = false;

            // get remote size
            if (!downloadingInProgress) {
                // Save to disk copies the transfer's temp file, so replacing the transfer changes
                // which file Save copies.
                if (fileTransfer != null) {
                    // The previous transfer is disposed before a new one is made.
                    // btnSaveEvents_Click copies the current transfer's temp file, so from here on
                    // Save refers to the new download.
                    fileTransfer.Dispose();
                    fileTransfer = null;
                }
                // Set before any remote call, so a repeated call skips the whole block while a
                // download is underway. Each failure branch below, a failed transfer and a
                // completed indexing pass clear it again.
                downloadingInProgress = true;
                int fileLen = GetRemoteLogInfo();

                // A positive size goes on to request the file, -1 means the info request failed,
                // and the final branch reports an empty log.
                if (fileLen > 0) {
                    // if remote has data, request the file
                    NnmTrans nnmTrans = new NnmTrans(con);
                    nnmTrans.SetTimeout(5 * 1000);
                    NnmFileXferReq fReq = new NnmFileXferReq();
                    fReq.FileType = 144;
                    MelderiaNetMsg retObj = nnmTrans.SendWait(fReq);

                    // Any reply other than a transfer header, including none at all, takes the
                    // error branch.
                    NnmFileXferHdr fReqAck = retObj as NnmFileXferHdr;
                    if (fReqAck != null) {
                        initPercentageCalculators();

                        SetupProgressBar(100, "Downloading logs...");
                        // During the download the counters measure bytes: the total is the
                        // header's file size, and fileTransfer_PacketReceived adds each packet's
                        // byte count.
                        totalItemsToIndex = (int)fReqAck.fileSize;

                        // create the download file
                        fileTransfer = new FileTransfer(con, fReqAck, FileTransfer.FILE_DEST_TYPES.TEMP_FILE);
                        // These two handlers drive byte progress and the hand-off to indexing.
                        // Both are tied to this transfer instance.
                        fileTransfer.PacketReceived += new FileTransferPacketHandler(fileTransfer_PacketReceived);
                        fileTransfer.TransferCompleted += new FileTransferHandler(fileTransfer_TransferCompleted);

                        // The manager is created on the temp file path and hooked up before the
                        // transfer starts. It is only told to Start in
                        // fileTransfer_TransferCompleted, once the file is fully written.
                        switchEventDataMgr(new EventDataMgr(fileTransfer.DownloadTempFile.FilePath));

                        fileTransfer.Start();
                    } else {
                        downloadingInProgress = false;
                        MessageBox.Show("There was an error retrieving events from XRT 9000.");
                        panel2.Enabled = true;
                    }
                } else if (fileLen == -1) {
                    downloadingInProgress = false;
                    MessageBox.Show("There was an error retrieving events from XRT 9000.");
                    panel2.Enabled = true;
                } else {
                    downloadingInProgress = false;
                    MessageBox.Show("There are no events available to download.", "Error");
                    panel2.Enabled = true;
                }
            }
            // The menu is re-enabled on every path through this method. handleIndexingCompleted
            // also re-enables it at the end of a successful load.
            SetMainMenu(true);
        }

        /// <summary>
        /// Accumulates received bytes against the header's file size and rounds to a whole percent,
        /// away from zero at .5. Example: 50,000 of 200,000 bytes gives 25. The bar is only told
        /// when the whole percent changes, which limits UI posts to about a hundred.
        /// UpdateProgressBar marshals itself if this runs off the UI thread.
        /// </summary>
        private void fileTransfer_PacketReceived(int bytesRecd, int fileLen) {
            // process file transfer
            itemsIndexedCount += bytesRecd;
            int totalProgress = (int)Math.Round((double)itemsIndexedCount / (double)totalItemsToIndex * 100.0, 0, MidpointRounding.AwayFromZero);
            if (totalProgress != lastPercentageOfItemsIndexed) {
                Console.Out.WriteLine("File Percentage: " + totalProgress);
                lastPercentageOfItemsIndexed = totalProgress;
                UpdateProgressBar(totalProgress);
            }

        }

        /// <summary>
        /// Re-posts itself onto the UI thread first, because it reads controls and starts indexing.
        /// On success the bar is shown full and then hidden, the archive labels are reset because
        /// the grid is about to show downloaded data, and indexing starts. downloadingInProgress
        /// stays true so handleIndexingCompleted fills the remote labels. On failure the flag is
        /// cleared and the panel re-enabled, with no message shown.
        /// </summary>
        private void fileTransfer_TransferCompleted() {
            if (this.InvokeRequired) {
                this.BeginInvoke(new MethodInvoker(fileTransfer_TransferCompleted));
                return;
            }

            // load up new transfer
            if (fileTransfer.TransferSuccessful) {
                UpdateProgressBarToMax();

                ClearProgress();
                ClearArchiveInfo();
                eventDataMgr.Start();
            } else {
                ClearProgress();
                downloadingInProgress = false;
                panel2.Enabled = true;
            }
        }

        /// <summary>
        /// Checks the remote size first and sends the clear request only when there is something to
        /// clear and the user answers Yes. No timeout is set on this NnmTrans. A null reply or an
        /// NnmNak is reported, and any other reply counts as success. After success the view is
        /// emptied: save and filtering are disabled, labels are blanked, the tree keeps only its
        /// root, and the grid rows are removed.
        /// </summary>
        private void btnClearEventLogs_Click(object sender, EventArgs e) {
            int fileSize = GetRemoteLogInfo();

            if (fileSize > 0) {
                // YesNoCancel is used, but only Yes proceeds; No and Cancel both leave the log
                // untouched.
                if (MessageBox.Show("Are you sure you want to clear all events from XRT 9000?", "Warning!", MessageBoxButtons.YesNoCancel) == DialogResult.Yes) {
                    NnmTrans nnmTrans = new NnmTrans(con);

                    // send request
                    MelderiaNetMsg retObj = nnmTrans.SendWait(new NnmEventLogClear());

                    if (retObj == null) {
                        MessageBox.Show("There was an error while clearing the logs.");
                        return;
                    } else {
                        // get response and check if it's an ack
                        if (retObj is NnmNak) {
                            MessageBox.Show("An error occurred while clearing the event logs. Error Code: " + ((NnmNak)retObj).NakReasonCode);
                            return;
                        } else {         // we were successful. need to process.
                            btnSaveEvents.Enabled = false;
                            gbEventFiltering.Enabled = false;
                            lblStatus.Text = "";
                            lblDateRange.Text = "";
                            lblShownEvents.Text = "";
                            lblRemoteCount.Text = "n/a";
                            lblRemoteSize.Text = "n/a";
                            tvEvents.Nodes[0].Nodes.Clear();
                            dgvEventDetails.Rows.Clear();
                            return;
                        }
                    }
                }
            } else {
                MessageBox.Show("There are no events to clear.", "Error");
            }
        }

        /// <summary>
        /// Copies the last transfer's temp file into the archive folder. The button is disabled
        /// right away so one download is saved once. handleIndexingCompleted enables it again after
        /// the next download.
        /// </summary>
        private void btnSaveEvents_Click(object sender, EventArgs e) {
            if (fileTransfer != null) {
                btnSaveEvents.Enabled = false;
                EventArchiver.CopyToDisk(fileTransfer.DownloadTempFile.FilePath);
            }
        }

        /// <summary>
        /// Loads an archive the user picks in the file manager dialog, resolved against the archive
        /// folder. archiveLoadInProgress makes handleIndexingCompleted fill the archive labels
        /// instead of the remote ones. Note that handleIndexingCompleted tests
        /// downloadingInProgress first.
        /// </summary>
        private void btnFileManager_Click(object sender, EventArgs e) {
            EventFileManager frmFileManager = new EventFileManager();

            if (frmFileManager.ShowDialog() == DialogResult.OK) {
                archiveLoadInProgress = true;
                switchEventDataMgr(new EventDataMgr(Path.Combine(EventArchiver.eventArchiveFolder, frmFileManager.fileName)));

                // The new manager starts in ascending time order, so the glyph is reset to match,
                // as after a download.
                clearColSortOrders();
                dgvEventDetails.Columns[EnumStringer.GetEnumValueAsString(EVENT_DATA_COLUMNS.COL_TIMESTAMP)].HeaderCell.SortGlyphDirection = SortOrder.Ascending;

                // The panel stays disabled until handleIndexingCompleted runs. Save is disabled
                // because it only copies downloaded temp files, not loaded archives.
                panel2.Enabled = false;
                btnSaveEvents.Enabled = false;

                eventDataMgr.Start();
            }
        }

        #region asynch helper methods

        /// <summary>
        /// Toggle the main menu state since we are running a data download.
        /// </summary>
        /// <param name="isEnable">Pass true to enable main menu binding or false to disable.</param>
        private void SetMainMenu(bool isEnable) {
            // The menu is toggled only when the form is hosted as an MDI child of the main window.
            IMainFrm mainFrm = this.MdiParent as IMainFrm;

            if (mainFrm != null) {
                // The enable flag is passed straight to the parent's ToggleMainMenuStatePreserveX.
                mainFrm.ToggleMainMenuStatePreserveX(isEnable);
            }
        }

        /// <summary>
        /// Hit when the indexer has initialized a new session and provides indexing start information.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">Contains indexing start state data.</param>
        private void eventDataMgr_IndexingStarted(object sender, IndexingStartEventArgs e) {
            handleIndexingStarted(e);
        }

        /// <summary>
        /// Event is hit for each item indexed on the DataMgr's indexing thread.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">Contains indexing progress state data.</param>
        private void eventDataMgr_ItemIndexed(object sender, ItemsIndexedEventArgs e) {
            // Runs on whatever thread raises ItemIndexed. The counter update in handleItemIndexed
            // happens on that thread, and only the bar update is marshalled.
            handleItemIndexed(e);
        }

        /// <summary>
        /// Indexing Completed Event is hit when all items are in the lookup array (item map) and the sort order is EVENT_SORT_ORDERS.AS_RECEIVED).
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void eventDataMgr_IndexingCompleted(object sender, EventArgs e) {
            handleIndexingCompleted();
        }

        /// <summary>
        /// Hit when new sort order is running.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void eventDataMgr_SortingStarted(object sender, EventArgs e) {
            toggleHourGlass(true);
        }

        /// <summary>
        /// When sorting thread is completed sorting.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void eventDataMgr_SortingCompleted(object sender, EventArgs e) {
            toggleHourGlass(false);
        }

        /// <summary>
        /// Toggles the ambient hourGlass from a thread.
        /// </summary>
        /// <param name="bIsOn">Pass true or false to toggle ambient.</param>
        private void toggleHourGlass(bool bIsOn) {
            // Re-posts itself with the same flag when called off the UI thread. Turning it on
            // hides the percentage bar, because sorting reports no percentage, and shows the wait
            // cursor and the animator. Turning it off restores the default cursor and hides the
            // animator.
            MethodInvoker invoker = null;
            if (!this.InvokeRequired) {
                if (bIsOn) {
                    ClearProgress();
                    this.Cursor = Cursors.WaitCursor;
                    progressAnimator.Visible = true;
                    progressAnimator.StartAnimation();
                } else {
                    this.Cursor = Cursors.Default;
                    progressAnimator.StartAnimation();
                    progressAnimator.Visible = false;
                }
            } else {
                if (invoker == null) {
                    invoker = delegate { toggleHourGlass(bIsOn); };
                }
                this.BeginInvoke(invoker);
            }
        }

        /// <summary>
        /// Indexs the event start.
        /// </summary>
        /// <param name="e">The <see cref="IndexingStartEventArgs"/> instance containing the event data.</param>
        private void handleIndexingStarted(IndexingStartEventArgs e) {
            // Marshals to the UI thread, then resets the shared counters and takes the total and
            // bar caption from the manager's event arguments. The same steps run for CSV export in
            // handleExportStarted.
            MethodInvoker invoker = null;
            if (!this.InvokeRequired) {
                initPercentageCalculators();
                totalItemsToIndex = e.TotalItems;
                SetupProgressBar(100, e.Title);
            } else {
                if (invoker == null) {
                    invoker = delegate { handleIndexingStarted(e); };
                }
                this.BeginInvoke(invoker);
            }
        }

        /// <summary>
        /// Handles the item indexed.
        /// </summary>
        /// <param name="e">The <see cref="ItemsIndexedEventArgs"/> instance containing the event data.</param>
        private void handleItemIndexed(ItemsIndexedEventArgs e) {
            // Shared by indexing and CSV export progress. Example: 45 new items out of 3,000 total
            // gives 1.5, which rounds away from zero to 2 percent. The bar is updated only when
            // the whole percent differs from the last one pushed.
            itemsIndexedCount += e.TotalNewItemsIndexed;
            int totalProgress = (int)Math.Round((double)itemsIndexedCount / (double)totalItemsToIndex * 100.0, 0, MidpointRounding.AwayFromZero);
            if (totalProgress != lastPercentageOfItemsIndexed) {
                lastPercentageOfItemsIndexed = totalProgress;
                UpdateProgressBar(totalProgress);
            }
        }

        /// <summary>
        /// Handles the indexing completed.
        /// </summary>
        private void handleIndexingCompleted() {
            // Fills the UI for whichever load just finished. A download updates the remote labels,
            // tree and pickers and enables Save. An archive load updates the archive labels, tree
            // and pickers. With neither flag set, the tree is kept and the pickers follow the
            // manager's current scope. Filtering and the panel are enabled on every completion.
            if (!this.InvokeRequired) {
                UpdateProgressBarToMax();

                ClearProgress();

                if (downloadingInProgress) {
                    lblRemoteCount.Text = eventDataMgr.RowCount.ToString();
                    lblRemoteSize.Text = GetSize(eventDataMgr.TotalBytes);
                    populateTvControls(eventDataMgr.DateItemList);
                    downloadingInProgress = false;
                    setDtPickersToMaxRange();
                    btnSaveEvents.Enabled = true;
                } else if (archiveLoadInProgress) {
                    lblArchiveFileName.Text = Path.GetFileName(eventDataMgr.DataFilePath);
                    lblArchiveCount.Text = eventDataMgr.RowCount.ToString();
                    lblArchiveSize.Text = GetSize(eventDataMgr.TotalBytes);
                    populateTvControls(eventDataMgr.DateItemList);
                    archiveLoadInProgress = false;
                    setDtPickersToMaxRange();
                } else {
                    setDtPickersToScope();
                }
                lblStatus.Text = "Currently viewing events from XRT 9000";

                // introducing slight delay to give time for the progressbar repaint
                System.Windows.Forms.Application.DoEvents();

                // RowCount is set to 0 first so the grid drops its rows even when the new count
                // equals the old one. Every visible cell is then requested again through
                // CellValueNeeded with the new scope and order.
                dgvEventDetails.RowCount = 0;
                dgvEventDetails.RowCount = eventDataMgr.RowCount;


                // Cleared only after the row count is reset. tvEvents_AfterSelect and
                // btnFilterEvents_Click set it to keep cells blank while the manager changes
                // scope.
                isUpdating = false;
                dgvEventDetails.Invalidate();
                gbEventFiltering.Enabled = true;
                panel2.Enabled = true;

                SetMainMenu(true);
            } else {
                this.BeginInvoke(new MethodInvoker(handleIndexingCompleted));
                return;
            }
        }

        /// <summary>
        /// Populates the row data based on rowIndex and requested column.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvEventDetails_CellValueNeeded(object sender, System.Windows.Forms.DataGridViewCellValueEventArgs e) {
            // In virtual mode the grid asks for each visible cell. The value is read from the
            // manager by row index, within its current scope and order, and by column index. While
            // isUpdating is set, e.Value is left unset so the manager is not read mid-change.
            if (eventDataMgr != null && !isUpdating) {
                e.Value = eventDataMgr.RetrieveElement(e.RowIndex, e.ColumnIndex);
            }
        }

        /// <summary>
        /// Every caller in this file passes 100 as maxValue, so bar values are whole percentages.
        /// It re-posts itself when called off the UI thread, then resets the bar and text to zero
        /// and makes the three status items visible.
        /// </summary>
        private void SetupProgressBar(int maxValue, string progressText) {
            MethodInvoker invoker = null;

            if (!this.InvokeRequired) {
                lblStatus.Text = "";
                lblProgress.Text = progressText;
                pbar.Value = 0;
                pbar.Minimum = 0;
                pbar.Maximum = maxValue;
                lblProgressPercent.Text = "0%";

                lblProgress.Visible = true;
                pbar.Visible = true;
                lblProgressPercent.Visible = true;
            } else {
                if (invoker == null) {
                    invoker = delegate { SetupProgressBar(maxValue, progressText); };
                }
                this.BeginInvoke(invoker);
            }
        }

        /// <summary>
        /// Values above Maximum are ignored, and the bar keeps its last value. The text is computed
        /// from the bar's value, so with Maximum 100 it shows the same number. Any exception, such
        /// as a value the bar rejects, is written to the console and swallowed.
        /// </summary>
        private void UpdateProgressBar(int totalProgress) {
            MethodInvoker invoker = null;
            if (!this.InvokeRequired) {
                try {
                    if (totalProgress <= pbar.Maximum) {
                        pbar.Value = totalProgress;
                    }
                    //  update text
                    lblProgressPercent.Text = String.Format("{0}%", Math.Round((double)pbar.Value / (double)pbar.Maximum * 100.0, 0));
                } catch (Exception exc) {
                    Console.WriteLine("UpdateProgressBar - ex : " + exc);
                }
            } else {
                if (invoker == null) {
                    invoker = delegate { UpdateProgressBar(totalProgress); };
                }
                this.BeginInvoke(invoker);
            }
        }

        private void UpdateProgressBarToMax() {
            if (!this.InvokeRequired) {
                try {
                    // DoEvents lets the full bar paint before callers hide it with ClearProgress
                    // right after.
                    pbar.Value = pbar.Maximum;
                    lblProgressPercent.Text = String.Format("{0}%", Math.Round((double)pbar.Value / (double)pbar.Maximum * 100.0, 0));
                    System.Windows.Forms.Application.DoEvents();
                } catch (NullReferenceException) {
                    Console.WriteLine("UpdateProgressBarToMax has nullreference Exception");
                    return;
                } catch (Exception exc) {
                    Console.WriteLine("UpdateProgressBarToMax - ex2 : " + exc);
                }
            } else {
                this.BeginInvoke(new MethodInvoker(UpdateProgressBarToMax));
            }
        }

        /// <summary>
        /// Hides the three status-strip items. The bar's value and range stay as they were until
        /// the next SetupProgressBar.
        /// </summary>
        private void ClearProgress() {
            if (!this.InvokeRequired) {
                try {
                    pbar.Visible = false;
                    lblProgress.Visible = false;
                    lblProgressPercent.Visible = false;
                } catch (NullReferenceException) {
                    fileTransfer.Stop();
                }
            } else {
                this.BeginInvoke(new MethodInvoker(ClearProgress));
            }
        }

        /// <summary>
        /// All three archive labels get the same "n/a" text as the count label.
        /// </summary>
        private void ClearArchiveInfo() {
            lblArchiveCount.Text = "n/a";
            lblArchiveFileName.Text = lblArchiveCount.Text;
            lblArchiveSize.Text = lblArchiveCount.Text;
        }

        #endregion

        #region tvEvents ctl methods
        /// <summary>
        /// Rebuilds the tree from the manager's date list. AddNewTreeNodeDate is called only when
        /// an entry's calendar day differs from the previous entry. Example: keys at 10:00 and
        /// 14:00 on one day, then a key on the next day, produce two calls. Repeats of a day that
        /// are not adjacent are caught by the Find in AddNewTreeNodeDate.
        /// </summary>
        private void populateTvControls(List<DataMapItem<DateTime>> dateItemList) {
            initTvControl();

            DateTime prevDt = DateTime.MinValue;

            for (int i = 0; i < dateItemList.Count; i++) {
                if (prevDt.Year != dateItemList[i].Key.Year || prevDt.Month != dateItemList[i].Key.Month || prevDt.Day != dateItemList[i].Key.Day) {

                    AddNewTreeNodeDate(dateItemList[i].Key);

                }
                prevDt = dateItemList[i].Key;

            }
            // Detaching before attaching ensures the handler is bound exactly once, however often
            // the tree is rebuilt.
            tvEvents.AfterSelect -= new TreeViewEventHandler(tvEvents_AfterSelect);
            tvEvents.AfterSelect += new TreeViewEventHandler(tvEvents_AfterSelect);
        }

        /// <summary>
        /// Parses the MM/dd/yyyy key and stores it to the tv nodes tag.
        /// </summary>
        /// <param name="dt">The <see cref="System.DateTime"/> key to parse.</param>
        private void AddNewTreeNodeDate(DateTime dt) {

            // InvariantCulture keeps the '/' separators and two-digit parts whatever the user's
            // locale. The split below depends on that. Example: the 4th of month 7 gives
            // "07/04/yyyy", so month "07" and day "04". The full string is the day node's key. The
            // year node's key is "yyyy" and the month node's key is "yyyy/MM". The node texts are
            // the year, the month name and the zero-padded day.
            string date = dt.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);

            // find the key, if not present continue with building the tree
            TreeNode[] n = tvEvents.Nodes.Find(date, true);

            // Find searches the whole tree, so a day already present adds nothing.
            if (n.Length == 0) {

                string[] date_arr = (date.ToString().Split('/'));
                string day = date_arr[1];
                string month = date_arr[0];
                string year = date_arr[2];

                if (Int32.Parse(year) == 2010) {
                    System.Console.WriteLine("DEBUG!");
                }

                // only roll up when years are different
                if (tvEvents.Nodes[0].Nodes.Count > 0) {
                    // For a day in the same year as the last one added, the helpers find or insert
                    // the year, month and day nodes. Each helper returns null when it inserts
                    // nothing, which is why every Tag assignment is guarded.
                    if (year == lastTvDateYear) {
                        TreeNode t = null;

                        // get/add year node
                        t = AddNewTreeNodeYear(year);
                        if (t != null) {
                            // Each node's Tag is the DateTime of the event that created it.
                            // tvEvents_AfterSelect uses only the parts of the Tag that its level
                            // needs.
                            t.Tag = dt;
                        }

                        // add month node if needed
                        t = AddNewTreeNodeMonth(year, month);
                        if (t != null) {
                            t.Tag = dt;
                        }

                        // add date node
                        t = AddNewTreeNodeDay(year, month, day, date);
                        if (t != null) {
                            t.Tag = dt;
                        }
                   } else {
                        TreeNode t2 = null;

                        // A year differing from the last one starts a new year node appended after
                        // the existing years. Its first month and day are chained directly beneath
                        // it.
                        t2 = tvEvents.Nodes[0].Nodes.Add(year, year);
                        if (t2 != null) {
                            t2.Tag = dt;
                        }

                        t2 = t2.Nodes.Add(year + "/" + month, GetMonthName(month));
                        if (t2 != null) {
                            t2.Tag = dt;
                        }
                       
                        t2 = t2.Nodes.Add(date, day);
                        if (t2 != null) {
                            t2.Tag = dt;
                        }

                        lastTvDateYear = year;
                    }
                } else {
                    TreeNode m = null;

                    // When the root has no children yet, the year just added is child 0. The fixed
                    // Nodes[0] indices below therefore reach the new year and its new month.
                    m = tvEvents.Nodes[0].Nodes.Add(year, year);
                    if (m != null) {
                        m.Tag = dt;
                    }


                    m = tvEvents.Nodes[0].Nodes[0].Nodes.Add(year + "/" + month, GetMonthName(month));
                    if (m != null) {
                            m.Tag = dt;
                    }


                    m = tvEvents.Nodes[0].Nodes[0].Nodes[0].Nodes.Add(date, day);
                    if (m != null) {
                        m.Tag = dt;
                    }

                    lastTvDateYear = year;
                }
            }
        }

        /// <summary>
        /// Maps the selected node's level to a date range and asks the manager to rescope. Level 2
        /// example: a tag in month 3 gives a start of the 1st at 00:00:00. The end is the 1st at
        /// 23:59:59, then one month later, then one day back, which lands on the 31st at 23:59:59.
        /// The same steps give the 28th or 29th for month 2. The untagged root keeps the full
        /// range.
        /// </summary>
        private void tvEvents_AfterSelect(object sender, TreeViewEventArgs e) {
            if (!isUpdating) {
                // Set before the rescope so re-entrant selections are skipped and grid cells stay
                // blank. It is cleared here only if ChangeScope fails; otherwise
                // handleIndexingCompleted clears it.
                isUpdating = true;
                DateTime start = DateTime.MinValue;
                DateTime end = DateTime.MaxValue;
                DateTime selNodeTag = DateTime.Now;
                if (tvEvents.SelectedNode != null) {
                    if (tvEvents.SelectedNode.Tag != null) {
                        selNodeTag = (DateTime)tvEvents.SelectedNode.Tag;

                        switch (tvEvents.SelectedNode.Level) {
                            case 0:
                            start = DateTime.MinValue;
                                end = DateTime.MaxValue;
                                break;
                            case 1: //date is a year
                                start = new DateTime(selNodeTag.Year, 1, 1, 0, 0, 0);     // get the year
                                end = new DateTime(selNodeTag.Year, 12, 31, 23, 59, 59);    // the last day of the year
                                break;
                            case 2: // date is a month
                                start = new DateTime(selNodeTag.Year, selNodeTag.Month, 1, 0, 0, 0);
                                end = new DateTime(selNodeTag.Year, selNodeTag.Month, 1, 23, 59, 59);     // first day of the month
                                end = end.AddMonths(1).AddDays(-1);
                                break;
                            case 3:  // date is a day
                                start = new DateTime(selNodeTag.Year, selNodeTag.Month, selNodeTag.Day, 0, 0, 0);     // start of the day
                                end = new DateTime(selNodeTag.Year, selNodeTag.Month, selNodeTag.Day, 23, 59, 59);    // end of the day
                                break;
                        }
                    }
                    this.panel2.Enabled = false;
                    if (changeScope(start, end) == false) {
                        isUpdating = false;
                    }
                }
            }
        }

        // only parses "Months" of the mm/dd/yyyy
        private int GetMonthNum(string p) {
            // Inverse of GetMonthName, used to compare existing month node texts by number. Any
            // text that is not an English month name gives 0.
            int retVal = 0;
            if (p == "January") {
                retVal = 1;
            } else if (p == "February") {
                retVal = 2;
            } else if (p == "March") {
                retVal = 3;
            } else if (p == "April") {
                retVal = 4;
            } else if (p == "May") {
                retVal = 5;
            } else if (p == "June") {
                retVal = 6;
            } else if (p == "July") {
                retVal = 7;
            } else if (p == "August") {
                retVal = 8;
            } else if (p == "September") {
                retVal = 9;
            } else if (p == "October") {
                retVal = 10;
            } else if (p == "November") {
                retVal = 11;
            } else if (p == "December") {
                retVal = 12;
            }
            return retVal;
        }

        // parses the month string using the month number
        private string GetMonthName(string dateMonth) {

            string realMonthName = "";

            // Parses the two-digit month, so "07" becomes 7. A number outside 1 to 12 leaves the
            // name empty.
            int num = Int32.Parse(dateMonth);
            switch (num) {
                case 1:
                    realMonthName = "January";
                    break;
                case 2:
                    realMonthName = "February";
                    break;
                case 3:
                    realMonthName = "March";
                    break;
                case 4:
                    realMonthName = "April";
                    break;
                case 5:
                    realMonthName = "May";
                    break;
                case 6:
                    realMonthName = "June";
                    break;
                case 7:
                    realMonthName = "July";
                    break;
                case 8:
                    realMonthName = "August";
                    break;
                case 9:
                    realMonthName = "September";
                    break;
                case 10:
                    realMonthName = "October";
                    break;
                case 11:
                    realMonthName = "November";
                    break;
                case 12:
                    realMonthName = "December";
                    break;
            }

            return realMonthName;

        }

        /// <summary>
        /// Finds the month node by its "yyyy/MM" key and inserts the day under its zero-padded
        /// text. The insert goes at the index of the last child seen whose day is greater, stopping
        /// at the first child that is not. With days arriving in ascending order, each new day goes
        /// to index 0, so children list newest first. Example: "03" exists and "04" arrives, giving
        /// "04","03". Returns the new node or null.
        /// </summary>
        private TreeNode AddNewTreeNodeDay(string dateYear, string dateMonth, string dateDay, string date) {
            TreeNode createdTreeNode = null;
            TreeNode[] n = tvEvents.Nodes[0].Nodes.Find(dateYear + "/" + dateMonth, true);
            if (n.Length > 0) {
                if (n[0].Nodes.Count > 0) {
                    int idx = 0;
                    foreach (TreeNode t in n[0].Nodes) {
                        if (Int32.Parse(t.Text) > Int32.Parse(dateDay)) {
                            idx = t.Index;
                        } else {
                            tvEvents.BeginUpdate();
                            createdTreeNode = n[0].Nodes.Insert(idx, date, dateDay);
                            tvEvents.EndUpdate();
                            break;
                        }
                    }
                } else {
                    tvEvents.BeginUpdate();
                    createdTreeNode = n[0].Nodes.Add(date, dateDay);
                    tvEvents.EndUpdate();
                }
            }
            return createdTreeNode;
        }

        /// <summary>
        /// Searches only the root's direct children for the year and adds nothing if the month key
        /// already exists. Insertion follows the same rule as days, using GetMonthNum on the
        /// existing texts.
        /// </summary>
        private TreeNode AddNewTreeNodeMonth(string dateYear, string dateMonth) {
            TreeNode createdTreeNode = null;
            TreeNode[] n = tvEvents.Nodes[0].Nodes.Find(dateYear, false);
            if (n.Length > 0) {
                if (!n[0].Nodes.ContainsKey(dateYear + "/" + dateMonth)) {
                    int idx = 0;
                    foreach (TreeNode t in n[0].Nodes) {
                        if (GetMonthNum(t.Text) > Int32.Parse(dateMonth)) {
                            idx = t.Index;
                        } else {
                            tvEvents.BeginUpdate();
                            createdTreeNode = n[0].Nodes.Insert(idx, dateYear + "/" + dateMonth, GetMonthName(dateMonth));
                            tvEvents.EndUpdate();
                            break;
                        }
                    }

                }
            }
            return createdTreeNode;
        }

        /// <summary>
        /// Returns null when the year already exists. That is the usual outcome when called from
        /// the same-year branch of AddNewTreeNodeDate.
        /// </summary>
        private TreeNode AddNewTreeNodeYear(string dateYear) {
            TreeNode createdTreeNode = null;
            TreeNode[] n = tvEvents.Nodes[0].Nodes.Find(dateYear, false);
            if (n.Length == 0) {
                int idx = 0;
                foreach (TreeNode t in tvEvents.Nodes[0].Nodes) {
                    if (Int32.Parse(t.Text) > Int32.Parse(dateYear)) {
                        idx = t.Index;
                    } else {
                        tvEvents.BeginUpdate();
                        createdTreeNode = tvEvents.Nodes[0].Nodes.Insert(idx, dateYear, dateYear);
                        tvEvents.EndUpdate();
                        break;
                    }
                }
            }
            return createdTreeNode;
        }

        #endregion

        #region EventFiltering ctl logic

        /// <summary>
        /// Rescopes to the picker values as they stand, including their time of day. On success the
        /// tree selection is cleared, because the shown range no longer matches any one node.
        /// </summary>
        private void btnFilterEvents_Click(object sender, EventArgs e) {
            isUpdating = true;
            if (eventDataMgr != null) {
                DateTime startScopeDt = dtpFrom.Value;
                DateTime endScopeDt = dtpTo.Value;
                if (changeScope(startScopeDt, endScopeDt)) {
                    //true if there is date matching the specified
                    tvEvents.SelectedNode = null;       // clear the treeview selection
                } else {    // nothing found
                    isUpdating = false;
                }
            }
            
        }

        private void btnShowAllEvents_Click(object sender, EventArgs e) {
            if (tvEvents.Nodes.Count > 0) {
                // Selecting the root routes through tvEvents_AfterSelect, which rescopes to the
                // full MinValue to MaxValue range.
                tvEvents.SelectedNode = tvEvents.Nodes[0];
            }
        }
        /// <summary>
        /// Retrieves the mapped byte scope from EventDataMgr.GetDatesMap(startScopeDt, endScopeDt) and changes EventDataMgr.byteListScoped pointer; raises EventDataMgr.ScopeChanged event.
        /// </summary>
        /// <param name="startDt">Date key must be &gt;= to this date time.</param>
        /// <param name="endDt">Date key must be &lt;= to this date time.</param>
        private bool changeScope(DateTime startDt, DateTime endDt) {
            // Reports success when there is no manager, so callers treat that case as nothing to
            // undo. When the manager refuses the new scope, the panel is re-enabled here and false
            // is returned.
            bool isSuccess = true;
            if (eventDataMgr != null) {
                this.panel2.Enabled = false;
                if (!eventDataMgr.ChangeScope(startDt, endDt)) {
                    this.panel2.Enabled = true;
                    isSuccess = false;
                }
            }
            return isSuccess;
        }

        #endregion

        /// <summary>
        /// Uses the first and last date keys as the picker range, which relies on the list being in
        /// time order. A key outside the pickers' allowed range throws. The exception is swallowed,
        /// and the pickers keep their earlier values.
        /// </summary>
        private void setDtPickersToMaxRange() {
            if (eventDataMgr != null) {
                List<DataMapItem<DateTime>> dateItemList = eventDataMgr.DateItemList;
                if (dateItemList != null) {
                    if (dateItemList.Count > 0) {
                        try {
                            dtpFrom.Value = dateItemList[0].Key;    // first time key
                            dtpTo.Value = dateItemList[dateItemList.Count - 1].Key; // last time key
                        } catch (Exception) {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only a scope with both bounds finite is copied. The "All Events" scope of MinValue to
        /// MaxValue leaves the pickers unchanged.
        /// </summary>
        private void setDtPickersToScope() {
            if (eventDataMgr != null) {
                if (eventDataMgr.StartScopeDt > DateTime.MinValue && eventDataMgr.EndScopeDt < DateTime.MaxValue) {
                    try {
                        dtpFrom.Value = eventDataMgr.StartScopeDt;    // first time key
                        dtpTo.Value = eventDataMgr.EndScopeDt; // last time key
                    } catch (Exception) {
                    }
                }
            }
        }

        private void exportToCsvToolStripMenuItem_Click(object sender, EventArgs e) {
            if (eventDataMgr != null) {
                // eventArchiveFolder already ends in a backslash, so this names a subfolder of the
                // archive folder. It is created on first use.
                string defaultPath = EventArchiver.eventArchiveFolder + "Exported Event Logs";

                if (!Directory.Exists(defaultPath)) {
                    Directory.CreateDirectory(defaultPath);
                }

                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.CheckPathExists = true;
                saveFileDialog1.DefaultExt = ".csv";

                saveFileDialog1.Filter = "Comma Delimited File (*.csv)|*.csv|All Files (*.*)|*.*";
                saveFileDialog1.Title = "Export to";
                saveFileDialog1.InitialDirectory = defaultPath;
                saveFileDialog1.OverwritePrompt = true;
                saveFileDialog1.ValidateNames = true;
                // The default name is "EVENTLOG-EXPORTED" followed by the current month, day, year
                // and time with dashes and dots, which keeps it free of characters not allowed in
                // file names.
                saveFileDialog1.FileName = "EVENTLOG-EXPORTED" + DateTime.Now.ToString("MM-dd-yyyy-HH.mm.ss");

                DialogResult result = saveFileDialog1.ShowDialog();
                if (result == DialogResult.Cancel) {
                    return;
                }

                if (result == DialogResult.OK) {
                    panel2.Enabled = false;
                    // The chosen path is kept in a field because handleExportCompleted opens its
                    // folder after the manager reports completion.
                    exportFileName = saveFileDialog1.FileName;
                    eventDataMgr.ExportCurrentEventsToCSV(exportFileName);
                }
            }
        }

        private void eventDataMgr_CSVExportStarted(object sender, IndexingStartEventArgs e) {
            handleExportStarted(e);
        }

        private void handleExportStarted(IndexingStartEventArgs e) {
            MethodInvoker invoker = null;
            if (!this.InvokeRequired) {
                initPercentageCalculators();
                totalItemsToIndex = e.TotalItems;
                SetupProgressBar(100, e.Title);
            } else {
                if (invoker == null) {
                    invoker = delegate { handleExportStarted(e); };
                }
                this.BeginInvoke(invoker);
            }
        }

        /// <summary>
        /// Event is hit for each item output on the DataMgr's export thread.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">Contains export progress state data.</param>
        private void eventDataMgr_CSVItemOutput(object sender, ItemsIndexedEventArgs e) {
            handleItemIndexed(e);
        }

        /// <summary>
        /// Hit when the CSV export has finished.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void eventDataMgr_CSVExportCompleted(object sender, EventArgs e) {
            handleExportCompleted();
        }

        private void eventDataMgr_CSVExportError(object sender, CSVExportErrorEventArgs e) {
            handleExportError(e);
        }

        /// <summary>
        /// Marshals to the UI thread, shows the bar full, hides it, re-enables the panel and opens
        /// the export folder.
        /// </summary>
        private void handleExportCompleted() {
            if (!this.InvokeRequired) {
                UpdateProgressBarToMax();

                ClearProgress();

                panel2.Enabled = true;

                // launch exported file directory
                System.Diagnostics.Process.Start(exportFileName.Remove(exportFileName.LastIndexOf("\\")));
            } else {
                this.BeginInvoke(new MethodInvoker(handleExportCompleted));
                return;
            }
        }

        /// <summary>
        /// Shows the manager's error title and body, then hides progress and re-enables the panel
        /// so the user can retry.
        /// </summary>
        private void handleExportError(CSVExportErrorEventArgs e) {
            MethodInvoker invoker = null;
            if (!this.InvokeRequired) {
                MessageBox.Show(this, e.Body, e.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                ClearProgress();
                panel2.Enabled = true;
            } else {
                if (invoker == null) {
                    invoker = delegate { handleExportError(e); };
                }
                this.BeginInvoke(invoker);
            }
        }

        /// <summary>
        /// Cycles the clicked column's glyph from None or Descending to Ascending, and from
        /// Ascending to Descending, clearing the other columns so only one glyph shows. Example:
        /// after a load the timestamp shows Ascending, so a click there calls
        /// ChangeSortOrder(DESCENDING). A first click on another column calls ChangeSortColumn with
        /// ASCENDING.
        /// </summary>
        private void dgvEventDetails_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            if (eventDataMgr != null) {
                panel2.Enabled = false;


                // The column index is cast straight to EVENT_DATA_COLUMNS, so grid column order
                // must match the enum order set up in LoadEventLogControls.
                EVENT_DATA_COLUMNS idx = (EVENT_DATA_COLUMNS)e.ColumnIndex;
                EVENT_SORT_ORDERS newSortOrder = EVENT_SORT_ORDERS.ASCENDING;

                switch (dgvEventDetails.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection) {
                    case SortOrder.None:
                        newSortOrder = EVENT_SORT_ORDERS.ASCENDING;
                        clearColSortOrders();
                        dgvEventDetails.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                        break;
                    case SortOrder.Ascending:
                        newSortOrder = EVENT_SORT_ORDERS.DESCENDING;
                        clearColSortOrders();
                        dgvEventDetails.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                        break;
                    case SortOrder.Descending:
                        newSortOrder = EVENT_SORT_ORDERS.ASCENDING;
                        clearColSortOrders();
                        dgvEventDetails.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                        break;
                }

                // sort the scoped column's rows mapped indirectly in our dateItemsList
                // change from ASC to DSC or column or to ASC if the column changes
                if (eventDataMgr.SortByCol != idx) {
                    panel2.Enabled = false;
                    eventDataMgr.ChangeSortColumn(idx, newSortOrder);
                } else {
                    panel2.Enabled = false;
                    eventDataMgr.ChangeSortOrder(newSortOrder);
                }
            }
        }

        private void clearColSortOrders() {
            for (int i = 0; i < dgvEventDetails.Columns.Count; i++) {
                dgvEventDetails.Columns[i].HeaderCell.SortGlyphDirection = SortOrder.None;
            }
        }

        /// <summary>
        /// Marshals Close onto the UI thread, so it can be called from any thread.
        /// </summary>
        private void FormClose() {
            if (this.InvokeRequired) {
                BeginInvoke(new MethodInvoker(FormClose));
                return;
            }
            Close();
        }


    }
}
