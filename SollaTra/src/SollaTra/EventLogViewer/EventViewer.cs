/*
 * Shows a remote device's event log, downloaded over a MelderiaConnection or loaded from an
 * archive file, as a year/month/day tree beside a sortable grid. A download first asks for the log
 * size, then runs a FileTransfer whose packet and completion callbacks drive the progress bar and
 * finally parse the stream into a List<MelderiaEvent>. That list is parked in dgvEventDetails.Tag,
 * and UpdateEventRange rebuilds dtEvents and the tree from it. Selecting a tree node narrows
 * dvEvents through a RowFilter. The integer totalBytesRecd is the progress counter for
 * downloading, for rebuilding the display and for the background CSV export alike.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NnmMessaging;
using NnmMessaging.Connections;
using NnmMessaging.EventLog;
using NnmMessaging.FileXfer;
using XrtConfigurationTool;


namespace SollaTra.EventLogViewer
{
    public partial class EventViewer : Form
    {
        private const string COL_ID = "ID";
        /// <summary>
        /// Sort and filter run on this DateTime column, and the RowFilter strings in
        /// tvEvents_AfterSelect spell the same name as a literal, so renaming it means changing
        /// both.
        /// </summary>
        private const string COL_TIMESTAMP_HIDDEN = "TimestampHidden";
        /// <summary>
        /// Display-only string of the timestamp; the grid shows this in place of the hidden
        /// DateTime column.
        /// </summary>
        private const string COL_TIMESTAMP_SHOWN = "Timestamp(UTC)";
        private const string COL_EVENTTYPE = "Event Type";
        private const string COL_DETAILS = "Details";

        /// <summary>
        /// Connection used for every request: log info, file transfer, clearing the log and reading
        /// the config for CSV names.
        /// </summary>
        MelderiaConnection con = null;
        /// <summary>
        /// Backing table for the grid, keyed on COL_ID and refilled from the event list on each
        /// range update.
        /// </summary>
        DataTable dtEvents = null;
        /// <summary>
        /// View over dtEvents, sorted newest first; it is the grid's DataSource and carries the
        /// tree's date filter.
        /// </summary>
        DataView dvEvents = null;
        /// <summary>
        /// Non-null only while a download runs; it is set back to null when the transfer ends
        /// either way.
        /// </summary>
        FileTransfer fileTransfer = null;
        /// <summary>
        /// Copy of the list held in dgvEventDetails.Tag, taken when UpdateEventRange starts.
        /// </summary>
        List<MelderiaEvent> list = null;
        /// <summary>
        /// Set when UpdateProgressBar hits a NullReferenceException; UpdateEventRange then stops
        /// its loop and skips its final UI restore.
        /// </summary>
        bool stopUpdate = false;
        /// <summary>
        /// Holds a percentage during download and export, and an item count during
        /// UpdateEventRange; SetupProgressBar resets it to 0.
        /// </summary>
        int totalBytesRecd = 0;
        /// <summary>
        /// Guards btnDownloadEventLogs_Click against a second download while one is running.
        /// </summary>
        public bool downloadingInProgress = false;
        private int downloadProgressPercentage = 0;
        /// <summary>
        /// Running byte total of the current download, reset before each transfer starts.
        /// </summary>
        private int tempBytesRecd = 0;
        private int tempListRecd = 0;
        private bool displayAll = false;
        /// <summary>
        /// Read once when the form is built; EventViewer_Shown checks it to restrict the clear
        /// button.
        /// </summary>
        private string eventViewerUserRole = Main.Userrole;
        /// <summary>
        /// Earliest and latest event timestamps found by UpdateEventRange, used for the date label
        /// and, on show-all, to reset the pickers.
        /// </summary>
        private DateTime fromDate = DateTime.MinValue;
        private DateTime toDate = DateTime.MinValue;
        /// <summary>
        /// Chosen in the save dialog on the UI thread and read by the background worker and its
        /// completion handler.
        /// </summary>
        private string csvExportFilePath = "";

        public EventViewer(MelderiaConnection con)
        {
           
            InitializeComponent();

            this.con = con;
            // Static folder shared through EventArchiver; the CSV export folder is built beneath
            // it.
            EventArchiver.eventArchiveFolder = Main.myPath + "\\Event Logs\\";

            // Grid and tree setup is deferred to Load, while enabling the panel is deferred to
            // Shown.
            this.Load += new EventHandler(EventViewer_Load);
            this.Shown += new EventHandler(EventViewer_Shown);
            
        }

       
        private void EventViewer_Shown(object sender, EventArgs e)
        {
            // The designer creates panel2 disabled, so nothing can be clicked until the form is
            // visible.
            this.panel2.Enabled = true;
            // A "monitor" role, in any letter case, may view and download but not clear the remote
            // log.
            if (eventViewerUserRole.ToLower() == "monitor")
            {
                this.btnClearEventLogs.Enabled = false;
            }
        }

        private void EventViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unhooking and stopping the transfer keeps callbacks from reaching controls after the
            // form closes.
            if (fileTransfer != null)
            {
                fileTransfer.PacketReceived -= new FileTransferPacketHandler(fileTransfer_PacketReceived);
                fileTransfer.TransferCompleted -= new FileTransferHandler(fileTransfer_TransferCompleted);
                fileTransfer.Stop();
            }
        }

        private void EventViewer_Load(object sender, EventArgs e)
        {
            LoadEventLogControls();
        }        

        /// <summary>
        /// Returns the remote log size in bytes, or -1 when no reply comes or the reply is not an
        /// NnmEventLogInfoResp. Callers treat -1 as an error, 0 as an empty log and any positive
        /// value as something to fetch.
        /// </summary>
        private int GetRemoteLogInfo()
        {
            int ret = -1;
            NnmTrans trans = new NnmTrans(con);
            trans.SetTimeout(10000);
            // The "as" cast turns any other reply type into null, handled like a timeout.
            var o = trans.SendWait(new NnmMessaging.NnmEventLogInfo()) as NnmMessaging.NnmEventLogInfoResp;
            if (o != null)
            {
                // The long size is cast to int for the return value, while the label is formatted
                // from the full long.
                ret = (int)o.Size;
                lblRemoteSize.Text = GetSize(o.Size);
            }
            else
            {
                lblRemoteCount.Text = "n/a";
                lblRemoteSize.Text = "n/a";
            }
            return ret;
        }

        private string GetCount(int count)
        {
            return string.Format("{0} Events", count);
        }

        /// <summary>
        /// Scales by 1024 with integer division and a strict greater-than, so 1024 stays "1024
        /// Bytes", 1536 becomes "1 KB", and 3,500,000 becomes 3417 KB and then "3 MB"; nothing goes
        /// past MB.
        /// </summary>
        private string GetSize(long size)
        {
            string suffix = "Bytes";
            if (size > 1024)
            {
                size = size / 1024;
                suffix = "KB";
            }
            if (size > 1024)
            {
                size = size / 1024;
                suffix = "MB";
            }
            return string.Format("{0} {1}", size, suffix);
        }

        /// <summary>
        /// The list is kept in the grid's Tag, where save, count labels and later range updates
        /// read it.
        /// </summary>
        private void LoadEvents(List<MelderiaEvent> list)
        {
            btnShowAllEvents.Enabled = false;
            dgvEventDetails.Tag = list;
            // Passing true rebuilds everything and widens the pickers to the events' own range.
            UpdateEventRange(true);
        }
        
        private void LoadEventLogControls()
        {
            // Keeps the selected date highlighted while focus is in the grid.
            tvEvents.HideSelection = false;
            TreeNode tn1 = new TreeNode("All Events");
            tvEvents.Nodes.Add(tn1);
            // The root node "All Events" is level 0, years level 1, months level 2 and days level
            // 3; tvEvents_AfterSelect picks its filter from this level.
            tvEvents.SelectedNode = tn1;

            dtEvents = new DataTable();
            DataColumn dc = new DataColumn();
            dtEvents.Columns.Add(new DataColumn(COL_ID, typeof(string)));
            dtEvents.Columns.Add(new DataColumn(COL_TIMESTAMP_HIDDEN, typeof(DateTime)));
            dtEvents.Columns.Add(new DataColumn(COL_TIMESTAMP_SHOWN, typeof(string)));
            dtEvents.Columns.Add(new DataColumn(COL_EVENTTYPE, typeof(string)));
            dtEvents.Columns.Add(new DataColumn(COL_DETAILS, typeof(string)));
            // The key is the random ID column, so rows are never merged by timestamp or content.
            dtEvents.PrimaryKey = new DataColumn[] { dtEvents.Columns[0] };
            dvEvents = new DataView(dtEvents);
            // Sorting on the DateTime column gives true newest-first order, which a sort on the
            // formatted 12-hour string would not.
            dvEvents.Sort = string.Format("{0} DESC", COL_TIMESTAMP_HIDDEN);

            dgvEventDetails.DataSource = dvEvents;
            // Must run after DataSource is set, since the grid's columns are generated from the
            // view's columns.
            SetupColumns();

        }

        private void SetupColumns()
        {
            dgvEventDetails.Columns[COL_ID].Visible = false;
            dgvEventDetails.Columns[COL_TIMESTAMP_HIDDEN].Visible = false;
            dgvEventDetails.Columns[COL_TIMESTAMP_SHOWN].Width = 160;
            dgvEventDetails.Columns[COL_EVENTTYPE].Width = 130;
            dgvEventDetails.Columns[COL_DETAILS].MinimumWidth = 400;
            dgvEventDetails.Columns[COL_DETAILS].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

       
        /// <summary>
        /// Expects "MM/dd/yyyy". Node keys are the year for year nodes, "yyyy/MM" for month nodes
        /// and the full date for day nodes, while texts are the year, the month name and the
        /// two-digit day.
        /// </summary>
        private void AddNewTreeNodeDate(string date)
        {
            // Recursive search by key, so a date that already has a day node adds nothing.
            var treeNode = tvEvents.Nodes.Find(date, true);
            if (treeNode.Length == 0)
            {
                string[] dateComponents = date.ToString().Split('/');
                string dateDay = dateComponents[1];
                string dateMonth = dateComponents[0];
                string dateYear = dateComponents[2];
                // With no year under the root yet, the whole year/month/day chain is added
                // directly; otherwise each level is found or inserted in turn.
                if (tvEvents.Nodes[0].Nodes.Count > 0)
                {
                    AddNewTreeNodeYear(dateYear);
                    AddNewTreeNodeMonth(dateYear, dateMonth);
                    AddNewTreeNodeDay(dateYear, dateMonth, dateDay, date);
                }
                else
                {
                    tvEvents.Nodes[0].Nodes.Add(dateYear, dateYear);
                    tvEvents.Nodes[0].Nodes[0].Nodes.Add(dateYear + @"/" + dateMonth, GetMonthName(dateMonth));
                    tvEvents.Nodes[0].Nodes[0].Nodes[0].Nodes.Add(date, dateDay);
                }
            }
        }

        /// <summary>
        /// Inverse of GetMonthName; any text other than an exact English month name gives 0.
        /// </summary>
        private int GetMonthNum(string p)
        {
            int ret = 0;
            if (p == "January") ret = 1;
            else if (p == "February") ret = 2;
            else if (p == "March") ret = 3;
            else if (p == "April") ret = 4;
            else if (p == "May") ret = 5;
            else if (p == "June") ret = 6;
            else if (p == "July") ret = 7;
            else if (p == "August") ret = 8;
            else if (p == "September") ret = 9;
            else if (p == "October") ret = 10;
            else if (p == "November") ret = 11;
            else if (p == "December") ret = 12;
            return ret;
        }

        private string GetMonthName(string dateMonth)
        {
            string month = "";
            // int.Parse throws on a non-numeric month; a number outside 1 to 12 returns an empty
            // name.
            int dateNumOnly = int.Parse(dateMonth);
            switch (dateNumOnly)
            {
                case 1:
                    month = "January";
                    break;
                case 2:
                    month = "February";
                    break;
                case 3:
                    month = "March";
                    break;
                case 4:
                    month = "April";
                    break;
                case 5:
                    month = "May";
                    break;
                case 6:
                    month = "June";
                    break;
                case 7:
                    month = "July";
                    break;
                case 8:
                    month = "August";
                    break;
                case 9:
                    month = "September";
                    break;
                case 10:
                    month = "October";
                    break;
                case 11:
                    month = "November";
                    break;
                case 12:
                    month = "December";
                    break;
            }
            return month;
        }

        /// <summary>
        /// Adds a day under the month keyed "yyyy/MM", scanning existing days in order. Each day
        /// greater than the new one moves the insert point to its index; the first day that is not
        /// greater triggers the insert at that point. With days [5] and new day 10, it inserts at
        /// 0, giving [10, 5]. With days [20], no insert happens in the loop and the ContainsKey
        /// check appends, giving [20, 10].
        /// </summary>
        private void AddNewTreeNodeDay(string dateYear, string dateMonth, string dateDay, string date)
        {
            var find = tvEvents.Nodes[0].Nodes.Find(dateYear + @"/" + dateMonth, true);
            if (find.Length > 0)
            {
                if (find[0].Nodes.Count > 0)
                {
                    int ptr = 0;
                    foreach (TreeNode tn1 in find[0].Nodes)
                    {
                        if (int.Parse(tn1.Text) > int.Parse(dateDay))
                        {
                            ptr = tn1.Index;
                            continue;
                        }
                        find[0].Nodes.Insert(ptr, date, dateDay);
                        break;
                    }
                    if (!find[0].Nodes.ContainsKey(date))
                        find[0].Nodes.Add(date, dateDay);
                }
                else find[0].Nodes.Add(date, dateDay);
            }
        }

        /// <summary>
        /// Same insertion scheme as for days, comparing month numbers recovered from the month-name
        /// texts; if the year node is missing, nothing is added.
        /// </summary>
        private void AddNewTreeNodeMonth(string dateYear, string dateMonth)
        {
            var find = tvEvents.Nodes[0].Nodes.Find(dateYear, false);
            if (find.Length > 0)
            {
                if (!find[0].Nodes.ContainsKey(dateYear + @"/" + dateMonth))
                {
                    int ptr = 0;
                    foreach (TreeNode tn1 in find[0].Nodes)
                    {
                        if (GetMonthNum(tn1.Text) > int.Parse(dateMonth))
                        {
                            ptr = tn1.Index;
                            continue;
                        }
                        find[0].Nodes.Insert(ptr, dateYear + @"/" + dateMonth, GetMonthName(dateMonth));
                        break;
                    }
                    if (!find[0].Nodes.ContainsKey(dateYear + @"/" + dateMonth))
                        find[0].Nodes.Add(dateYear + @"/" + dateMonth, GetMonthName(dateMonth));
                }
            }
            
        }


        /// <summary>
        /// Same insertion scheme among the root's year nodes; when every existing year is greater,
        /// the new year is appended at the end.
        /// </summary>
        private void AddNewTreeNodeYear(string dateYear)
        {
           var find = tvEvents.Nodes[0].Nodes.Find(dateYear, false);
            if (find.Length == 0)
            {
                int ptr = 0;
                foreach (TreeNode tn1 in tvEvents.Nodes[0].Nodes)
                {
                    if (int.Parse(tn1.Text) > int.Parse(dateYear))
                    {
                        ptr = tn1.Index;
                        continue;
                    }
                    tvEvents.Nodes[0].Nodes.Insert(ptr, dateYear, dateYear);
                    break;
                }
                if (!tvEvents.Nodes[0].Nodes.ContainsKey(dateYear))
                    tvEvents.Nodes[0].Nodes.Add(dateYear, dateYear);
            }
        }

        private void UpdateDataRowWithRecord(MelderiaEvent ne, DataRow dr)
        {
            // The ID comes from a newly built Tuuid rather than from the event, so identical
            // events still become separate rows as long as those values differ.
            dr[COL_ID] = Convert.ToBase64String(new Tuuid().val);
            dr[COL_TIMESTAMP_HIDDEN] = Main.JavaTimeToDateTime(ne.TimeStamp);
            // 12-hour clock with milliseconds after a colon, so 14:05:09.123 shows as
            // "02:05:09:123 PM" in an English culture.
            dr[COL_TIMESTAMP_SHOWN] = ((DateTime)dr[COL_TIMESTAMP_HIDDEN]).ToString("MM/dd/yyyy hh:mm:ss:fff tt");
            dr[COL_EVENTTYPE] = ne.Title;
            dr[COL_DETAILS] = ne.Details;
        }
               
        /// <summary>
        /// Builds a RowFilter on TimestampHidden from the texts of the selected node and its
        /// parents, then refreshes the count label and scrolls to the first row.
        /// </summary>
        private void tvEvents_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (dvEvents != null)
            {
                string dateYear = "";
                string dateMonth = "";
                string dateDay = "";
                int level = tvEvents.SelectedNode.Level;
                int tempDate;
                int tempYear;
                switch (level)
                {
                    //Date Filter -treeNode Level(3)
                    case 3:
                        {
                            // At day level the year, month and day come from the grandparent,
                            // parent and node texts; the month is the month name held in the month
                            // node's text.
                            dateYear = tvEvents.SelectedNode.Parent.Parent.Text;
                            dateMonth = tvEvents.SelectedNode.Parent.Text;
                            dateDay = tvEvents.SelectedNode.Text;

                            // The upper bound is 23:59:59 of the same day, inclusive.
                            dvEvents.RowFilter = "TimestampHidden >= #" + dateMonth + "/" + dateDay + "/" + dateYear + "#" +
                                                 " AND TimestampHidden <= #" + dateMonth + "/" + dateDay + "/" + dateYear + " 23:59:59#";
                            break;
                        }
                    //Month Filter - treeNode Level(2)
                    case 2:
                        {
                            dateYear = tvEvents.SelectedNode.Parent.Text;
                            dateMonth = tvEvents.SelectedNode.Text;
                            // The exclusive end is the first day of the next month; December rolls
                            // over to month 1 of the following year, so for December of year N the
                            // bound is #1/01/(N+1)#.
                            tempDate = GetMonthNum(dateMonth) + 1;
                            dateDay = "01";
                            string endYear = dateYear;
                            if (tempDate > 12)
                            {
                                tempDate = 1;
                                endYear = (int.Parse(dateYear) + 1).ToString();
                            }

                            dvEvents.RowFilter = "TimestampHidden >= #" + dateMonth + "/" + dateDay + "/" + dateYear + "#" +
                                                 " AND TimestampHidden < #" + tempDate + "/" + dateDay + "/" + endYear + "#";
                            break;
                        }
                    //Year Filter - treeNode Level(1)
                    case 1:
                        {
                            dateYear = tvEvents.SelectedNode.Text;
                            // The year range runs from January 1 up to, but not including, January
                            // 1 of the next year.
                            tempYear = int.Parse(dateYear) + 1;
                            dateMonth = "01";
                            dateDay = "01";

                            dvEvents.RowFilter = "TimestampHidden >= #" + dateMonth + "/" + dateDay + "/" + dateYear + "#" +
                                                 " AND TimestampHidden < #" + dateMonth + "/" + dateDay + "/" + tempYear + "#";
                            break;
                        }
                    //Root Filter - treeNode Level(0)
                    default:
                        {
                            // The root node, or any level not listed, removes the filter and shows
                            // every row.
                            dvEvents.RowFilter = "";
                            break;
                        }
                }
                // dvEvents.Count is the filtered count and dtEvents.Rows.Count the total loaded.
                lblShownEvents.Text = string.Format("Showing {0} of {1} events.", dvEvents.Count, dtEvents.Rows.Count);
                if (dgvEventDetails.Rows.Count > 0)
                {
                    dgvEventDetails.Rows[0].Selected = true;
                    dgvEventDetails.FirstDisplayedScrollingRowIndex = 0;
                }
            }
        }
        
        private void btnDownloadEventLogs_Click(object sender, EventArgs e)
        {
            // The left panel stays disabled until the download finishes and UpdateEventRange
            // re-enables it, or until a failure branch below does.
            panel1.Enabled = false;
            if (fileTransfer == null && !downloadingInProgress)
            {
                downloadingInProgress = true;
                // Only a positive size leads to a transfer request; -1 means no usable reply and 0
                // means an empty log.
                int remoteSize = GetRemoteLogInfo();
                if (remoteSize > 0)
                {
                    NnmTrans trans = new NnmTrans(con);
                    trans.SetTimeout(5000);
                    NnmFileXferReq req = new NnmFileXferReq();
                    req.FileType = 144;

                    // The reply must be an NnmFileXferHdr, which seeds the FileTransfer; anything
                    // else is reported as an error.
                    var o = trans.SendWait(req) as NnmFileXferHdr;
                    if (o != null)
                    {
                        downloadProgressPercentage = 0;
                        tempBytesRecd = 0;
                        // Downloads use a 0-100 bar, with fileTransfer_PacketReceived supplying
                        // percentages.
                        SetupProgressBar(100, "Downloading logs...");

                        fileTransfer = new FileTransfer(con, o);
                        fileTransfer.PacketReceived += new FileTransferPacketHandler(fileTransfer_PacketReceived);
                        fileTransfer.TransferCompleted += new FileTransferHandler(fileTransfer_TransferCompleted);
                        fileTransfer.Start();
                    }                    
                    else
                    {
                        downloadingInProgress = false;
                        MessageBox.Show("There was an error retrieving events from XRT 9000.");
                        panel1.Enabled = true;
                    }
                }
                else if (remoteSize == -1)
                {
                    downloadingInProgress = false;
                    MessageBox.Show("There was an error retrieving events from XRT 9000.");
                    panel1.Enabled = true;
                }
                else
                {
                    downloadingInProgress = false;
                    MessageBox.Show("There are no events available to download." , "Error");
                    panel1.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Resets the shared counter totalBytesRecd to 0, so each operation that starts a bar
        /// begins from zero.
        /// </summary>
        private void SetupProgressBar(int maxValue, string progressText)
        {
            lblStatus.Text = "";
            lblProgress.Text = progressText;
            totalBytesRecd = 0;
            pbar.Value = 0;
            pbar.Maximum = maxValue;
            lblProgressPercent.Text = "0%";
            lblProgress.Visible = true;
            pbar.Visible = true;
            lblProgressPercent.Visible = true;
        }

        /// <summary>
        /// Called from the transfer; it re-posts itself to the UI thread with BeginInvoke before
        /// touching any control.
        /// </summary>
        private void fileTransfer_TransferCompleted()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(fileTransfer_TransferCompleted));
                return;
            }
            if (fileTransfer.TransferSuccessful)
            {
                UpdateProgressBar();
                ClearProgress();
                ClearArchiveInfo();
                // The stream is read before fileTransfer is nulled on the next line; LoadEvents
                // then rebuilds the grid and tree, which also re-enables the panel.
                LoadEvents(MelderiaEventFactory.ProcessStream(fileTransfer.GetFileAsMS()));
                fileTransfer = null;
                // The remote count is taken from the parsed list, not from the log info reply.
                lblRemoteCount.Text = ((List<MelderiaEvent>)dgvEventDetails.Tag).Count.ToString();
                lblStatus.Text = "Currently viewing events from XRT 9000";
                btnSaveEvents.Enabled = true;
            }
            else
            {
                fileTransfer = null;
                ClearProgress();
                MessageBox.Show("There was an error retrieving events from XRT 9000.");
                panel1.Enabled = true;
            }
            // Cleared on both branches so a new download can start.
            downloadingInProgress = false;
        }       

        private void ClearArchiveInfo()
        {
            lblArchiveCount.Text = "n/a";
            lblArchiveFileName.Text = lblArchiveCount.Text;
            lblArchiveSize.Text = lblArchiveCount.Text;
        }

        private void ClearProgress()
        {
            try
            {
                pbar.Visible = false;
                lblProgress.Visible = false;
                lblProgressPercent.Visible = false;
            }
            catch (NullReferenceException )
            {
                if (fileTransfer != null)
                    fileTransfer.Stop();
            }
        }

        /// <summary>
        /// Adds each packet's bytes and rounds to a whole percent, calling UpdateProgressBar only
        /// when that percent changes. With fileLen 2000 and 512-byte packets the percents are 26,
        /// 51, 77 and then 100.
        /// </summary>
        private void fileTransfer_PacketReceived(int bytesRecd, int fileLen)
        {
            tempBytesRecd += bytesRecd;
            downloadProgressPercentage = (int)Math.Round((double)tempBytesRecd / (double)fileLen * 100, 0, MidpointRounding.AwayFromZero);
           
            if (totalBytesRecd != downloadProgressPercentage)
            {
                totalBytesRecd = downloadProgressPercentage;
                UpdateProgressBar();                
            }
        }

        private void UpdateProgressBar()
        {            
            // Progress can come from the transfer callback or the worker, so the call is re-posted
            // to the UI thread when needed.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(UpdateProgressBar));                
                return;
            }           
            try { 
                // Values above Maximum are skipped, leaving the bar at its last in-range value.
                if (totalBytesRecd <= pbar.Maximum)
                {
                    pbar.Value = totalBytesRecd;
                }            
                // The label comes from the bar itself, so during UpdateEventRange with Maximum 250
                // and 100 events processed it reads "40%".
                lblProgressPercent.Text = (string.Format("{0}%", Math.Round(((double)pbar.Value / (double)pbar.Maximum) * 100, 0)));
                // DoEvents lets the bar repaint while UpdateEventRange loops on the UI thread.
                Application.DoEvents();                
        }
            catch (NullReferenceException)
            {
                stopUpdate = true;
            }            
        }

        private void btnClearEventLogs_Click(object sender, EventArgs e)
        {
            // The live size check also refuses to clear an empty log; only a Yes in the
            // three-button prompt goes ahead.
            if (GetRemoteLogInfo() > 0)
            {
                if (MessageBox.Show("Are you sure you want to clear all events from XRT 9000?",
                                    "Warning!",
                                    MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    NnmTrans trans = new NnmTrans(con);
                    MelderiaNetMsg o = trans.SendWait(new NnmEventLogClear());
                    if (o == null)
                    {
                        MessageBox.Show("There was an error while clearing the logs.");
                        return;
                    }
                    else if (o is NnmNak)
                    {
                        MessageBox.Show("An error occurred while clearing the event logs. Error Code: " + ((NnmNak)o).NakReasonCode);
                        return;
                    }
                    // After a successful clear the tree, table, labels and filtering controls
                    // return to their empty state.
                    btnSaveEvents.Enabled = false;
                    gbEventFiltering.Enabled = false;
                    lblStatus.Text = "";
                    lblDateRange.Text = "";
                    lblShownEvents.Text = "";
                    lblRemoteCount.Text = "n/a";
                    lblRemoteSize.Text = "n/a";
                    tvEvents.Nodes[0].Nodes.Clear();
                    dtEvents.Rows.Clear();
                }
            }
            else
            {
                MessageBox.Show("There are no events to clear.", "Error"); 
            }
        }

        /// <summary>
        /// Rebuilds dtEvents and the date tree from the list in dgvEventDetails.Tag. With showAll
        /// true every event is kept and the pickers are reset to the events' own range; with false
        /// only events between dtpFrom.Value and dtpTo.Value are kept.
        /// </summary>
        private void UpdateEventRange(bool showAll)
        {
            panel1.Enabled = false;
            tvEvents.Nodes[0].Nodes.Clear();
            tvEvents.BeginUpdate();
            // Detaching the grid during bulk row adds keeps it from redrawing per row; it is
            // reattached after the loop.
            dgvEventDetails.DataSource = null;
            dtEvents.Rows.Clear();
            dvEvents.RowFilter = "";
            list = (List<MelderiaEvent>)dgvEventDetails.Tag;
            // Here the bar's maximum is the event count and totalBytesRecd counts events, filtered
            // or not.
            SetupProgressBar(list.Count, "Updating display...");
            fromDate = dtpFrom.Value;
            toDate = dtpTo.Value;
            // Starting toDate at the picker's minimum lets any event raise it; fromDate starts at
            // dtpFrom.Value, so it ends at the earlier of that value and the oldest event.
            if (showAll)
                toDate = dtpTo.MinDate;

            foreach (MelderiaEvent ne in list)
            {
                if (stopUpdate)
                    break;
                try
                {
                    if (showAll || (Main.JavaTimeToDateTime(ne.TimeStamp) >= dtpFrom.Value &&
                        Main.JavaTimeToDateTime(ne.TimeStamp) <= dtpTo.Value))
                    {
                        // Events whose title contains "repeater", in any letter case, are left out
                        // of the grid and the tree.
                        if (!ne.Title.ToLower().Contains("repeater"))
                        {
                            DataRow dr = dtEvents.NewRow();
                            UpdateDataRowWithRecord(ne, dr);
                            dtEvents.Rows.Add(dr);
                            DateTime tempDate = (DateTime)dr[COL_TIMESTAMP_HIDDEN];
                            if (tempDate < fromDate)
                                fromDate = tempDate;
                            if (tempDate > toDate)
                                toDate = tempDate;
                            // Invariant culture makes the separator a literal "/", which
                            // AddNewTreeNodeDate splits on to get month, day and year.
                            string dateOnly= tempDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            AddNewTreeNodeDate(dateOnly);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failing event is logged to the console and skipped; the loop and the
                    // progress count go on.
                    Console.WriteLine(ex.ToString());
                }
                totalBytesRecd++;
                UpdateProgressBar();
            }
            if (!stopUpdate)
            {
                if (showAll)
                {
                    dtpFrom.Value = fromDate;
                    dtpTo.Value = toDate;
                }
                // Each picker bounds the other, so "from" cannot be set past "to"; this comes
                // after the show-all reset so the bounds match the new values.
                dtpFrom.MaxDate = dtpTo.Value;
                dtpTo.MinDate = dtpFrom.Value;
                ClearProgress();
                dgvEventDetails.DataSource = dvEvents;
                SetupColumns();
                tvEvents.EndUpdate();
                lblDateRange.Text = string.Format("Showing events from {0} to {1}.", fromDate.ToShortDateString(), toDate.ToShortDateString());
                lblShownEvents.Text = string.Format("Showing {0} of {1} events.", dvEvents.Count, dtEvents.Rows.Count);
                if (dgvEventDetails.Rows.Count > 0)
                {
                    dgvEventDetails.Rows[0].Selected = true;
                    dgvEventDetails.FirstDisplayedScrollingRowIndex = 0;
                }
                gbEventFiltering.Enabled = true;
                panel1.Enabled = true;
            }
        }

        private void dtpTo_CloseUp(object sender, EventArgs e)
        {
            // Moves the chosen day's time to 23:59:59, so 10:30:15 becomes 23:30:15, then
            // 23:59:15, then 23:59:59, making the "to" day inclusive.
            dtpTo.Value = dtpTo.Value.AddHours(23 - dtpTo.Value.Hour);
            dtpTo.Value = dtpTo.Value.AddMinutes(59 - dtpTo.Value.Minute);
            dtpTo.Value = dtpTo.Value.AddSeconds(59 - dtpTo.Value.Second);
            UpdateEventRange(false);
            btnShowAllEvents.Enabled = true;
        }

        private void dtpFrom_CloseUp(object sender, EventArgs e)
        {
            // Moves the time back to 00:00:00 of the chosen day; milliseconds are not touched.
            dtpFrom.Value = dtpFrom.Value.AddHours(0 - dtpFrom.Value.Hour);
            dtpFrom.Value = dtpFrom.Value.AddMinutes(0 - dtpFrom.Value.Minute);
            dtpFrom.Value = dtpFrom.Value.AddSeconds(0 - dtpFrom.Value.Second);
            UpdateEventRange(false);
            btnShowAllEvents.Enabled = true;
        }

        private void btnShowAllEvents_Click(object sender, EventArgs e)
        {
            UpdateEventRange(true);
            btnShowAllEvents.Enabled = false;
        }

        private void btnFileManager_Click(object sender, EventArgs e)
        {
            EventFileManager fm = new EventFileManager();
            if (fm.ShowDialog() == DialogResult.OK)
            {
                LoadSelectedArchive(fm.fileName);
                // Saving is disabled because the events now shown came from disk.
                btnSaveEvents.Enabled = false;
            }
        }

        private void LoadSelectedArchive(string fileName)
        {
            LoadEvents(EventArchiver.LoadFromDisk(fileName));
            lblArchiveFileName.Text = fileName;
            lblArchiveCount.Text = GetCount(((List<MelderiaEvent>)dgvEventDetails.Tag).Count);
            // The size is read back from the file named in the label just set.
            lblArchiveSize.Text = GetSize(EventArchiver.GetFileSize(lblArchiveFileName.Text));
            lblStatus.Text = "Currently viewing events from archive file " + lblArchiveFileName.Text;
        }

        private void btnSaveEvents_Click(object sender, EventArgs e)
        {
            EventArchiver.SaveToDisk((List<MelderiaEvent>)dgvEventDetails.Tag);
            btnSaveEvents.Enabled = false;
        }

        private void exportToCsvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing is exported when the grid, as currently filtered, has no rows.
            if (dgvEventDetails.Rows.Count > 0)
            {
                #region SiteID & (local) NetId
                NnmTrans trans = null;
                String siteId = "unknown";
                String localNetId = "unknown";

                trans = new NnmTrans(this.con);
                NnmGetConfig o = new NnmGetConfig();

                MelderiaNetMsg n = trans.SendWait(o);
                // Site and net IDs only name the default file; they stay "unknown" when the config
                // reply is missing or of another type.
                if (n != null && (n is NnmConfigReturn))
                {
                    NnmConfigReturn nn = (NnmConfigReturn)n;
                    MemoryStream ms = new MemoryStream(nn.config);
                    MelderiaConfig cfg = new MelderiaConfig(ms);

                    siteId = cfg.LOCAL_SITE_ID.ToString();
                    localNetId = cfg.LOCAL_NET_ID.ToString();

                }
                #endregion SiteID & (local) NetId
                // Resets the shared counter so the worker's first percent is treated as a change.
                totalBytesRecd = 0;
                panel2.Enabled = false;
                string folderName = EventArchiver.eventArchiveFolder + "Exported Event Logs";
                if (!Directory.Exists(folderName))
                {
                    Directory.CreateDirectory(folderName);
                }
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.CheckPathExists = true;
                sfd.DefaultExt = ".csv";
                sfd.Filter = "Comma Delimited File (*.csv)|*.csv|All Files (*.*)|*.*";
                sfd.Title = "Export to";
                sfd.InitialDirectory = folderName; 
                sfd.OverwritePrompt = true;
                sfd.ValidateNames = true;
               
                string defaultFileName = string.Format(@"EVENTLOG-EXPORTED-NETID{0}-SITEID{1}", localNetId, siteId);
                sfd.FileName = defaultFileName + "-DATETIME" + DateTime.Now.ToString("MM-dd-yyyy-HH.mm.ss");
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    SetupProgressBar(100, "Exporting to CSV...");
                    this.Cursor = Cursors.WaitCursor;
                    csvExportFilePath = sfd.FileName;
                    Application.DoEvents();
                    // panel2 stays disabled until RunWorkerCompleted, or is re-enabled at once if
                    // the dialog is cancelled.
                    backgroundWorkerCSVExport.RunWorkerAsync();
                }
                else
                {
                    this.panel2.Enabled = true;
                }
            }
        }

        private void backgroundWorkerCSVExport_DoWork(object sender, DoWorkEventArgs e)
        {
            // FileMode.Create replaces an existing file, which the dialog's overwrite prompt has
            // already confirmed.
            FileStream fs = new FileStream(csvExportFilePath, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);
            sw.WriteLine(@"TIMESTAMP,EVENTTYPE,EVENTDETAILS" );

            int rowNum = 0;
            int percent = 0;
            double roundedUp=0.00;
            foreach (DataGridViewRow dr in dgvEventDetails.Rows)
            {
                // Cells 2, 3 and 4 are the shown timestamp, event type and details; the hidden ID
                // and DateTime columns are left out, and rows come in the grid's current filtered,
                // newest-first order.
                sw.WriteLine("{0},{1},{2}", EventDataRetriever.CsvField(dr.Cells[2].Value), EventDataRetriever.CsvField(dr.Cells[3].Value), EventDataRetriever.CsvField(dr.Cells[4].Value));
                // Percent of rows written, so three rows report 33, 67 and 100.
                roundedUp = Math.Round(((++rowNum) / ((double)dgvEventDetails.Rows.Count * 1.0)*100), 0);
                percent = Convert.ToInt32(roundedUp);
                backgroundWorkerCSVExport.ReportProgress(percent);
            }
            sw.Flush();
            sw.Close();
        }

        private void backgroundWorkerCSVExport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {             
            // Only changed percentages reach the bar, avoiding repeated repaints for the same
            // value.
            if (totalBytesRecd != e.ProgressPercentage)
            {
                totalBytesRecd = e.ProgressPercentage;
                UpdateProgressBar();
            }
        }

        private void backgroundWorkerCSVExport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                MessageBox.Show("There was an error while exporting the events.", "Error");
            else
                System.Diagnostics.Process.Start(csvExportFilePath.Remove(csvExportFilePath.LastIndexOf(@"\")));
            this.Cursor = Cursors.Default;
            panel2.Enabled = true;
            Application.DoEvents();
            ClearProgress();
        }
    }
}
