/*
 * Shows the firmware files held on the far end of a MelderiaConnection and lets the user upload,
 * remove or load one. When the form is first shown it requests the file list and an info reply,
 * and fills the list and the serial-number label from them. An upload first tries
 * MelderiaFileUpload, whose events report progress and completion; if its header is refused, the
 * whole file is sent as one NnmFirmwareFileUpload message and the thread waits for the reply. Both
 * upload paths add their byte counts to the same counters, and a thread-pool timer redraws the
 * progress bar and label from those counters on the UI thread. Closing the form detaches the
 * handlers, stops running uploads, cancels a pending legacy message and re-enables the main menu.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using NnmMessaging;
using NnmMessaging.Connections;
using NnmMessaging.FileXfer;
using System.Reflection;

namespace SollaTra.Firmware
{
    /// <summary>
    /// This is the Network Manager firmware form and handles
    /// the updating of the firmware.
    /// </summary>
    public class MelderiaFirmwareForm : Form
    {
        // Firmware file extensions
        private const string nmFirm = "nmf";
        /// <summary>
        /// Compared with the text after the last '.' of a list entry in LoadFirmware; a match takes
        /// the site-upgrade branch and any other extension takes the NnmFirmwareUpgrade branch.
        /// </summary>
        private const string melderiaFirm = "fir";
        // Firmware list storage
        private List<string> fileNames = new List<string>();
        /// <summary>
        /// Null when the parameterless constructor is used; FormLoadFirmwareList then reports that
        /// no connection is present and closes the form.
        /// </summary>
        MelderiaConnection c;
        /// <summary>
        /// Reset and started at the start of each upload; its elapsed seconds are the divisor for
        /// the rate and time-remaining figures in UpdateProgressBar.
        /// </summary>
        private Stopwatch sw = new Stopwatch(); // For Monitoring Progress Speed
        /// <summary>
        /// Holds the uploads whose header was accepted, so that FormClosing can stop them.
        /// </summary>
        private List<MelderiaFileUpload> FileUploads = new List<MelderiaFileUpload>();
        // Read by the owner after closing: the site upgrade to send
        public bool IsFirmwareUpgrade;
        /// <summary>
        /// Set together with IsFirmwareUpgrade just before Close, and only for a list entry with
        /// the site extension.
        /// </summary>
        public string FirmwareUpgradeFileName;
        // Progress Monitoring variables
        int totalBytesSent = 0;
        /// <summary>
        /// Running totals added up by fileUpload_BytesUploaded and set back to 0 by ResetProgress;
        /// UpdateProgressBar only reads them.
        /// </summary>
        int totalPacketsSent = 0;
        /// <summary>
        /// A new timer is made for each upload attempt and is disposed on completion, on fallback,
        /// when the bar fills, or on closing.
        /// </summary>
        System.Threading.Timer updateTimer;
        /// <summary>
        /// Set by LegacyUpload so that c_NnmSent can read the file length and FormClosing can
        /// cancel the message.
        /// </summary>
        MelderiaNetMsg sendingMsg;
        /// <summary>
        /// Set first thing on closing so that a failed transfer does not offer a retry while the
        /// form is going away.
        /// </summary>
        bool isClosing = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Override the Dispose method to clean up open resources.
        /// </summary>
        /// <param name="disposing">Whether or not to clean up the open resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager Resources = new System.ComponentModel.ComponentResourceManager(typeof(MelderiaFirmwareForm));
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnUpload = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.lstFirmware = new System.Windows.Forms.ListView();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnRemove = new System.Windows.Forms.Button();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.lblUpload = new System.Windows.Forms.Label();
            this.progressBarUpload = new System.Windows.Forms.ProgressBar();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnLoad
            // 
            this.btnLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLoad.Location = new System.Drawing.Point(364, 15);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(89, 23);
            this.btnLoad.TabIndex = 12;
            this.btnLoad.Text = "Upgrade";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpload.Location = new System.Drawing.Point(12, 15);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(103, 23);
            this.btnUpload.TabIndex = 10;
            this.btnUpload.Text = "Upload Firmware";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblSerialNumber);
            this.panel1.Controls.Add(this.lstFirmware);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(466, 185);
            this.panel1.TabIndex = 13;
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.AutoSize = true;
            this.lblSerialNumber.Location = new System.Drawing.Point(12, 19);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(111, 13);
            this.lblSerialNumber.TabIndex = 17;
            this.lblSerialNumber.Text = "XRT 9000 Serial Number: ";
            // 
            // lstFirmware
            // 
            this.lstFirmware.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFirmware.FullRowSelect = true;
            this.lstFirmware.GridLines = true;
            this.lstFirmware.HideSelection = false;
            this.lstFirmware.Location = new System.Drawing.Point(12, 62);
            this.lstFirmware.MultiSelect = false;
            this.lstFirmware.Name = "lstFirmware";
            this.lstFirmware.Size = new System.Drawing.Size(442, 117);
            this.lstFirmware.TabIndex = 16;
            this.lstFirmware.UseCompatibleStateImageBehavior = false;
            this.lstFirmware.View = System.Windows.Forms.View.List;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Firmware List";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnRemove);
            this.panel2.Controls.Add(this.btnLoad);
            this.panel2.Controls.Add(this.btnUpload);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 185);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(466, 50);
            this.panel2.TabIndex = 15;
            // 
            // btnRemove
            // 
            this.btnRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemove.Location = new System.Drawing.Point(121, 15);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(103, 23);
            this.btnRemove.TabIndex = 13;
            this.btnRemove.Text = "Remove Firmware";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // pnlProgress
            // 
            this.pnlProgress.Controls.Add(this.lblUpload);
            this.pnlProgress.Controls.Add(this.progressBarUpload);
            this.pnlProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlProgress.Location = new System.Drawing.Point(0, 235);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(466, 75);
            this.pnlProgress.TabIndex = 14;
            this.pnlProgress.Visible = false;
            // 
            // lblUpload
            // 
            this.lblUpload.AutoSize = true;
            this.lblUpload.Location = new System.Drawing.Point(4, 37);
            this.lblUpload.Name = "lblUpload";
            this.lblUpload.Size = new System.Drawing.Size(0, 13);
            this.lblUpload.TabIndex = 1;
            // 
            // progressBarUpload
            // 
            this.progressBarUpload.Location = new System.Drawing.Point(7, 8);
            this.progressBarUpload.Name = "progressBarUpload";
            this.progressBarUpload.Size = new System.Drawing.Size(450, 23);
            this.progressBarUpload.TabIndex = 0;
            // 
            // MelderiaFirmwareForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(466, 310);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlProgress);
            this.Icon = ((System.Drawing.Icon)(Resources.GetObject("$this.Icon")));
            this.Name = "MelderiaFirmwareForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Firmware Manager";
            this.Load += new System.EventHandler(this.MelderiaFirmwareForm_Load);
            this.Shown += new System.EventHandler(this.MelderiaFirmwareForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.pnlProgress.ResumeLayout(false);
            this.pnlProgress.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        // Windows Form Controls
        private Button btnLoad;
        private Button btnUpload;
        private Panel panel1;
        private ListView lstFirmware;
        private Label label2;
        private Panel panel2;
        private Button btnRemove;
        private Panel pnlProgress;
        private ProgressBar progressBarUpload;
        private Label lblUpload;
        private Label lblSerialNumber;

        /// <summary>
        /// Empty constructor for the MelderiaFirmwareForm object.
        /// </summary>
        public MelderiaFirmwareForm()
        {
            // The closing handler is not attached on this path, so closing does not stop uploads
            // here.
            InitializeComponent();
        }

        /// <summary>
        /// Primary constructor for the MelderiaFirmwareForm object.
        /// </summary>
        /// <param name="c">The connection being used.</param>
        public MelderiaFirmwareForm(MelderiaConnection c)
        {
            InitializeComponent();
            this.c = c;
            // Attached only when a connection is given, because the handler calls CancelMsg on
            // that connection.
            this.FormClosing +=new FormClosingEventHandler(MelderiaFirmwareForm_FormClosing);
        }

        /// <summary>
        /// Occurs when the MelderiaFirmwareForm is performing the last operation
        /// before shutting down.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments to the event.</param>
        private void MelderiaFirmwareForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            isClosing = true;
            // Cancel all uploads
            foreach (MelderiaFileUpload fileUpload in FileUploads)
            {
                // The handlers are detached before StopUpload so that a stopped upload no longer
                // reports bytes or completion into this form.
                fileUpload.BytesUploaded -= new BytesUploadedHandler(fileUpload_BytesUploaded);
                fileUpload.TransferComplete -= new TransferCompleteHandler(fileUpload_TransferComplete);
                this.sw.Stop();
                fileUpload.StopUpload();
            }
            // Null when no upload was ever started.
            if (this.updateTimer != null)
                this.updateTimer.Dispose();
            if (this.sendingMsg != null)
            {
                // Cancels a legacy message whose SendWait has not yet returned.
                this.c.CancelMsg(sendingMsg);
            }
            // Turn on main controls
            SetMainMenu(true);
        }

        /// <summary>
        /// This is where the upload method is called.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments to the event.</param>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            UploadFirmware();
        }

        /// <summary>
        /// Begins the upload firmware process.
        /// </summary>
        private void UploadFirmware()
        {
            OpenFileDialog f = new OpenFileDialog();
            f.DefaultExt = ".fir";
            // The second filter entry lets files with any extension be chosen.
            f.Filter = "Firmware File (*.fir)|*.fir|All Files (*.*)|*.*";
            if (f.ShowDialog() == DialogResult.OK)
                StartUpload(f.FileName);
            this.lstFirmware.Focus();
        }

        /// <summary>
        /// Used to reset the progress of the upload to 0 so we can begin
        /// another firmware upload.
        /// </summary>
        private void ResetProgress()
        {
            // Called from StartUpload, which may itself run after a BeginInvoke; off the UI thread
            // the call is posted again to the UI thread and nothing else is done on this pass.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(ResetProgress));
                return;
            }
            // Disabling the button panel keeps a second upload, remove or load from starting while
            // this upload runs.
            this.panel2.Enabled = false;
            this.progressBarUpload.Value = 0;
            this.pnlProgress.Visible = true;
            totalBytesSent = 0;
            totalPacketsSent = 0;
        }

        /// <summary>
        /// Used to hide any progress since we either had a successfull upload,
        /// or wish to reload the firmware files upon failure.
        /// </summary>
        private void HideProgress()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(HideProgress));
                return;
            }
            this.pnlProgress.Visible = false;
            this.panel2.Enabled = true;
        }

        /// <summary>
        /// Raised by MelderiaFileUpload at the end of a transfer; every UI change below goes
        /// through helpers that marshal to the UI thread.
        /// </summary>
        private void fileUpload_TransferComplete(MelderiaFileUpload sender, bool transferSuccessful)
        {
            this.sw.Stop();
            // Stopping the timer first keeps the label from being redrawn with a stopped
            // stopwatch.
            this.updateTimer.Dispose();
            // The path and name are copied out so that the retry delegate and UpdateListView can
            // still use them after the handler returns.
            string origFilePath = sender.origFilePath;
            string fileName = sender.fileName;
            sender = null;
            this.HideProgress();
            if (transferSuccessful)
            {
                UpdateListView(fileName);
            }
            else
            {
                if (!isClosing &&
                    MessageBox.Show("There was an error while uploading the firmware file. Retry?", "Error uploading firmware file", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                {
                    // Posted through BeginInvoke so that the new upload, with its dialogs and
                    // controls, starts on the UI thread after this handler has returned.
                    this.BeginInvoke(new MethodInvoker(delegate { this.StartUpload(origFilePath); }));
                }
            }
        }

        private delegate void UpdateListViewHandler(string fileName);

        /// <summary>
        /// Selects the entry for the uploaded file and adds it first when no entry with exactly
        /// that text exists, so uploading a file twice leaves one entry; for example, with "a.fir"
        /// already listed, a new "a.fir" is only selected.
        /// </summary>
        private void UpdateListView(string fileName)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateListViewHandler(UpdateListView), new object[] { fileName });
                return;
            }
            bool fileAlreadyExists = false;
            foreach (ListViewItem lvi in this.lstFirmware.Items)
            {
                if (lvi.Text == fileName)
                {
                    fileAlreadyExists = true;
                    lvi.Selected = true;
                }
            }
            if (!fileAlreadyExists)
            {
                ListViewItem itemAdd = new ListViewItem(fileName);
                itemAdd.Selected = true;
                this.lstFirmware.Items.Add(itemAdd);
            }
            // Gives the main menu back after a successful upload.
            SetMainMenu(true);
        }
        /// <summary>
        /// Start the uploading process
        /// </summary>
        private void StartUpload(string origFilePath)
        {
            // Order matters: the menu and buttons are disabled and the counters cleared before any
            // bytes can be reported.
            SetMainMenu(false);
            ResetProgress();
            MelderiaFileUpload fileUpload = new MelderiaFileUpload(c, origFilePath, 52);
            fileUpload.BytesUploaded += new BytesUploadedHandler(fileUpload_BytesUploaded);
            fileUpload.TransferComplete += new TransferCompleteHandler(fileUpload_TransferComplete);
            // The bar maximum is set to the file size before the timer starts, because
            // UpdateProgressBar measures remaining bytes and completion against it.
            progressBarUpload.Maximum = (int)fileUpload.fileSize;
            // First tick after 500 ms and then every 100 ms; the callback runs on a thread-pool
            // thread, which is why UpdateProgressBar marshals.
            updateTimer = new System.Threading.Timer(UpdateProgressBar, null, 500, 100);
            sw.Reset();
            sw.Start();
            // When the header is refused, this upload is taken off the event path and the timer is
            // stopped, and the file is sent instead as one legacy message.
            if (!fileUpload.SendFileHeader())
            {
                fileUpload.BytesUploaded -= new BytesUploadedHandler(fileUpload_BytesUploaded);
                fileUpload.TransferComplete -= new TransferCompleteHandler(fileUpload_TransferComplete);
                this.sw.Stop();
                this.updateTimer.Dispose();
                LegacyUpload(fileUpload);
            }
            else
            {
                // Only uploads started this way are listed, so FormClosing stops these but not a
                // legacy send.
                FileUploads.Add(fileUpload);
            }
        }

        // Legacy upload method
        private void LegacyUpload(MelderiaFileUpload fileUpload)
        {
            // Reads the whole file into memory and sends it as one message, then blocks the
            // calling thread in SendWait until a reply comes or the wait ends.
            NnmFirmwareFileUpload firmwareFileUpload = new NnmFirmwareFileUpload();
            // Keeps the name after the folder, so "C:\fw\site.fir" gives "site.fir".
            firmwareFileUpload.FileName = Path.GetFileName(fileUpload.origFilePath);
            firmwareFileUpload.FileLen = (uint)fileUpload.fileSize;
            firmwareFileUpload.File = new byte[firmwareFileUpload.FileLen];
            // Rewinds the stream so that the read starts at the first byte wherever the stream was
            // left.
            fileUpload.fileStream.Position = 0;
            fileUpload.fileStream.Read(firmwareFileUpload.File, 0, (int)firmwareFileUpload.FileLen);
            this.sendingMsg = firmwareFileUpload;
            NnmTrans trans = new NnmTrans(c);
            trans.SetTimeout(5000);
            // The connection's send progress is routed through c_NnmSent into the same counters
            // that the chunked upload uses; it is detached again once SendWait returns.
            c.NnmSent += new NnmTransferProgress(c_NnmSent);
            updateTimer = new System.Threading.Timer(UpdateProgressBar, null, 500, 100);
            this.sw.Reset();
            this.sw.Start();
            MelderiaNetMsg resMsg = trans.SendWait(firmwareFileUpload);
            this.sw.Stop();
            this.updateTimer.Dispose();
            c.NnmSent -= new NnmTransferProgress(c_NnmSent);
            // An NnmAck adds or selects the list entry; a null reply or an NnmNak offers a retry,
            // and any other reply type ends the upload without a message.
            if (resMsg is NnmAck)
            {
                UpdateListView(firmwareFileUpload.FileName);
            }
            else if (resMsg == null || resMsg is NnmNak)
            {
                NnmNak nak = null;
                if (resMsg != null)
                    nak = (NnmNak)resMsg;
                if (this.Visible)
                {
                    if (MessageBox.Show(String.Format("There was an error while uploading the firmware file. Retry?\n{0}", nak != null ? NakReason(nak.NakReasonCode) : ""),
                        "Error uploading firmware file", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                    {
                        // A retry sends the same file again by recursion, and each level
                        // re-enables the panel as it returns.
                        LegacyUpload(fileUpload);
                    }
                }
            }
            // Set directly rather than through HideProgress, because this path runs on the thread
            // that started it.
            this.panel2.Enabled = true;
            this.pnlProgress.Visible = false;
        }

        private void c_NnmSent(int sent)
        {
            // Adapts the connection's progress event to the shared handler, using the message's
            // file length as the total.
            fileUpload_BytesUploaded(sent, ((NnmFirmwareFileUpload)sendingMsg).FileLen);
        }

        /// <summary>
        /// Each call is taken as the size of one packet and added to the total; a single report
        /// larger than the bar maximum pins the total to that maximum. For example, with a maximum
        /// of 1000, reports of 400 and 400 give 800, while one report of 1200 gives 1000.
        /// </summary>
        private void fileUpload_BytesUploaded(long bytesSent, long totalBytes)
        {
            if ((int)bytesSent > this.progressBarUpload.Maximum)
            {
                totalBytesSent = this.progressBarUpload.Maximum;
            }
            else
            {
                totalBytesSent += (int)bytesSent;
            }
            // Each report counts as one packet, whatever its size.
            totalPacketsSent++;
        }

        private string NakReason(int nakCode)
        {
            string reason = "";
            // Codes 10 and 11 have their own text; any other code gives "UNKNOWN ERROR".
            switch (nakCode)
            {
                case 10:
                    reason = "ERROR 10: File Missing";
                    break;
                case 11:
                    reason = "ERROR 11: Incorrect Firmware File";
                    break;
                default:
                    reason = "UNKNOWN ERROR";
                    break;
            }
            return reason;
        }

        /// <summary>
        /// Matches the TimerCallback signature; the state argument is not used.
        /// </summary>
        private void UpdateProgressBar(object obj)
        {
            UpdateProgressBar();
        }

        private void UpdateProgressBar()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(UpdateProgressBar));
                return;
            }
            // The rate is bytes over seconds, divided by 1000 and multiplied by 8: 50,000 bytes in
            // 2 s gives 200. Time remaining is the unsent bytes over the bytes-per-second rate: a
            // maximum of 150,000 with 50,000 sent at 2 s gives 100,000 / 25,000 = 4 s.
            this.lblUpload.Text = string.Format("Uploading at {0} kb/sec ... Estimated time remaining: {4}  \nTotal Bytes Sent: {1} - Total Packets Sent: {2} - Elapsed Time: {3} ",
                System.Math.Round((totalBytesSent / sw.Elapsed.TotalSeconds / 1000 * 8), 0), totalBytesSent, totalPacketsSent, 
                GetElapsedTimeString((int)System.Math.Round(sw.Elapsed.TotalSeconds, 0)), GetElapsedTimeString((int)System.Math.Round((progressBarUpload.Maximum - totalBytesSent) / (totalBytesSent / (sw.Elapsed.TotalSeconds)), 0)));
            // The total can go past the maximum through repeated reports, so the value is clamped
            // here; once the bar is full, the timer is disposed and the redraws stop.
            if (totalBytesSent < this.progressBarUpload.Maximum)
            {
                this.progressBarUpload.Value = (int)(totalBytesSent);
            }
            else
            {
                this.progressBarUpload.Value = this.progressBarUpload.Maximum;
                this.updateTimer.Dispose();
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Splits a count of seconds into hours, minutes and seconds, and leaves out the leading
        /// parts that are zero. For example, 3725 gives hr 1, min 62 - 60 = 2, and sec 3725 - 62 *
        /// 60 = 5, so the result is "1 hour 2 min 5 sec"; 65 gives "1 min 5 sec".
        /// </summary>
        private string GetElapsedTimeString(int sec)
        {
            int min = sec / 60;
            int hr = min / 60;
            min -= (hr * 60);
            sec -= ((min + (hr * 60)) * 60);
            string strSeconds = "";
            if (hr > 0)
            {
                // The arguments are passed as seconds, minutes, hours, and the placeholder indices
                // put them back in hour, minute, second order.
                strSeconds = String.Format("{2} hour {1} min {0} sec", sec.ToString(), min.ToString(), hr.ToString());
            }
            else if (min > 0)
            {
                strSeconds = String.Format("{1} min {0} sec", sec.ToString(), min.ToString());
            }
            else
            {
                strSeconds = String.Format("{0} sec", sec.ToString());
            }
            return strSeconds;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            RemoveFirmware();
        }

        /// <summary>
        /// Returns false, and closes the form after a message, only for an NnmNak with reason code
        /// 12; every other reply, whatever its type, returns true, and callers go on handling the
        /// reply only then.
        /// </summary>
        private bool CheckAccess(MelderiaNetMsg msg)
        {
            bool retryIfError = true;
            if (msg is NnmNak)
            {
                if(((NnmNak)msg).NakReasonCode == 12)
                {
                    MessageBox.Show("Access Denied.");
                    retryIfError = false;
                    this.Close();
                }
            }
            return retryIfError;
        }
	    
        private void RemoveFirmware()
        {
            if (this.lstFirmware.SelectedItems.Count > 0)
            {
                // Only Yes goes ahead; No and Cancel both leave the list as it is.
                if (MessageBox.Show("Are you sure you want to remove the selected firmware file?", "Warning!", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    // Send over remove file request
                    NnmTrans trans = new NnmTrans(c);
                    NnmFirmwareRemove firmwareFileUpload = new NnmFirmwareRemove();
                    // MultiSelect is off, so the first selected item is the only one.
                    firmwareFileUpload.FileName = this.lstFirmware.SelectedItems[0].Text;
                    MelderiaNetMsg resMsg = trans.SendWait(firmwareFileUpload);
                    // With no reply, nothing is shown and the entry stays.
                    if (resMsg != null)
                    {
                        if (CheckAccess(resMsg))
                        {
                            if (resMsg is NnmAck)
                            {
                                // The entry is removed from the list only after the far end
                                // acknowledges.
                                this.lstFirmware.SelectedItems[0].Remove();
                            }
                            else if (resMsg is NnmNak)
                            {
                                NnmNak nak = (NnmNak)resMsg;
                                if (MessageBox.Show(String.Format("There was an error while removing the selected firmware file. Retry?\n{0}", NakReason(nak.NakReasonCode)), "Error removing firmware file",
                                    MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                                {
                                    // A retry calls the whole method again, so the user is asked
                                    // to confirm once more before the request is resent.
                                    RemoveFirmware();
                                }
                            }
                        }
                    }
                }
            }
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            LoadFirmware();
        }

        // Deals with loading the selected firmware file
        private void LoadFirmware()
        {
            if (lstFirmware.SelectedItems.Count > 0)
            {
                    String previousFileName = lstFirmware.SelectedItems[0].Text;
                    // The text after the last '.' is the extension, so "site.v2.fir" gives "fir";
                    // a name without a dot is compared whole.
                    String[] nmIndicator = previousFileName.Split('.');
                    // Equals is ordinal and case-sensitive here, so only a lowercase extension
                    // that matches exactly takes the site-upgrade branch.
                    if (nmIndicator[nmIndicator.Length-1].Equals(melderiaFirm))
                    { // if loading site firmware
                        if (MessageBox.Show("Warning! You are about to upgrade the site.\n" +
                                "The site will be down until the upgrade is complete. Upgrading will take approximately " +
                                "2 minutes to complete.\n\n" + 
                                "Firmware file selected: " + lstFirmware.SelectedItems[0].Text + "\n\n" +
                                "Are you sure you want to continue?", "WARNING SITE GOING DOWN!", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                        {
                            // Site Upgrade: the owner sends it (MelderiaFirmwareUpgradeStatus)
                            // once the form has closed, and disconnects when the site accepts it.
                            FirmwareUpgradeFileName = lstFirmware.SelectedItems[0].Text;
                            // Nothing is sent on this branch; the form only records the choice and
                            // closes, and the owner reads both public fields afterwards.
                            IsFirmwareUpgrade = true;
                            this.Close();
                        }
                    }
                    else
                    {   
                        // NM Firmware Load
                        NnmTrans trans = new NnmTrans(c);
                        NnmFirmwareUpgrade firmwareUpgrade = new NnmFirmwareUpgrade();
                        firmwareUpgrade.FileName = lstFirmware.SelectedItems[0].Text;
                        // Any reply other than an NnmNak, including no reply, takes the success
                        // message below.
                        NnmNak nak = trans.SendWait(firmwareUpgrade) as NnmNak;
                        if (nak != null)
                        {
                            MessageBox.Show(String.Format("There was an error while upgrading the site with the selected firmware file.\n{0}", NakReason(nak.NakReasonCode)), "Error upgrading site with firmware file");
                        }
                        else
                        {
                            MessageBox.Show("It will be necessary to disconnect from this site, and then reconnect to the site in order to" +
                                " update the PC with the new Network Manager software version");
                        }
                    }
            }
            else
            {
                MessageBox.Show("Error: No firmware file selected. Please select a firmware file.");
            }
        }

        private void MelderiaFirmwareForm_Load(object sender, EventArgs e)
        {

        }

        private void MelderiaFirmwareForm_Shown(object sender, EventArgs e)
        {
            // Runs on Shown rather than Load, so the form is already visible when the list loader
            // checks Visible before its prompts.
            FormLoadFirmwareList();
        }

        /***********************************
         *   formLoadFirmwareList  *
         * *********************************
         * Populates the FileNames array of
         * existing firmwares.               */
        private void FormLoadFirmwareList()
        {
            // With no connection the form shows an error when it is visible and then closes.
            if (this.c != null)
            {
                NnmTrans trans = new NnmTrans(c);
                NnmFirmwareFileListReq nfflR = new NnmFirmwareFileListReq();
                // A null reply leaves the form open with an empty list and the label unchanged.
                MelderiaNetMsg resMsg = trans.SendWait(nfflR);
                if (resMsg != null)
                {
                    // An access-denied reply has already closed the form inside CheckAccess, so
                    // nothing more is done.
                    if (CheckAccess(resMsg))
                    {
                        if (resMsg is NnmFirmwareFileListResp)
                        {
                            NnmFirmwareFileListResp nfflresp = (NnmFirmwareFileListResp)resMsg;
                            // Request MELDERIA Key
                            trans = new NnmTrans(c);
                            NnmMelderiaInfoReq req = new NnmMelderiaInfoReq();
                            MelderiaNetMsg info = trans.SendWait(req);
                            NnmMelderiaInfoResp resp = info as NnmMelderiaInfoResp;
                            // The program's factory decodes the same reply as NnmXrtInfoResp.
                            NnmXrtInfoResp xrtResp = info as NnmXrtInfoResp;
                            if (xrtResp != null)
                            {
                                // The key is added to the end of the label text from the designer;
                                // this runs once per successful load.
                                lblSerialNumber.Text += xrtResp.MelderiaKey;
                            }
                            else if (resp == null)
                            {
                                lblSerialNumber.Text += "Unknown";
                            }
                            else
                            {
                                lblSerialNumber.Text += resp.MelderiaKey;
                            }
                            // The stored list is replaced, and UpdateView then adds one list item
                            // per name.
                            this.fileNames = nfflresp.FileNames;
                            UpdateView();
                        }
                        else
                        {
                            // Retry reloads by recursion; Cancel, or a form that is not visible,
                            // closes the form.
                            if (this.Visible && MessageBox.Show("There was an error while loading the list of firmware files. Retry?", "Error loading list of firmware", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                            {
                                FormLoadFirmwareList();
                            }
                            else
                            {
                                this.Close();
                            }
                        }
                    }
                }
            }
            else
            {
                if (this.Visible)
                    MessageBox.Show("Error: No connection present.");
                this.Close();
            }
        }

        /// <summary>
        /// Adds items without clearing lstFirmware first, so each call adds the names again after
        /// any existing entries.
        /// </summary>
        private void UpdateView()
        {
            foreach (string f in this.fileNames)
            {
                ListViewItem l = new ListViewItem();
                l.Text = f;
                this.lstFirmware.Items.Add(l);
            }
        }

        // Allows form to turn on or turn off main menu strips
        private void SetMainMenu(bool isEnable)
        {
            // Null when the form is not an MDI child of the main window; the menus are then left
            // alone.
            IMainFrm main = MdiParent as IMainFrm;
            if (main != null)
            {
                // Called with false when an upload starts, and with true after a successful upload
                // and on closing.
                main.ToggleMainMenuStatePreserveX(isEnable);
            }
        }
    }
}
