namespace SollaTra.EventLogViewer {
    partial class NewEventViewer {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblDateRange;
        private System.Windows.Forms.ToolStripProgressBar pbar;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView tvEvents;
        private System.Windows.Forms.ContextMenuStrip cmsEventDetails;
        private System.Windows.Forms.ToolStripMenuItem exportToCsvToolStripMenuItem;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblShownEvents;
        private DataGridViewWrapper dgvEventDetails;
        private System.Windows.Forms.Button btnSaveEvents;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDownloadEventLogs;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblArchiveFileName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnFileManager;
        private System.Windows.Forms.Label lblArchiveSize;
        private System.Windows.Forms.Label lblArchiveCount;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox gbEventFiltering;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnShowAllEvents;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnClearEventLogs;
        private System.Windows.Forms.Label lblRemoteSize;
        private System.Windows.Forms.Label lblRemoteCount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripStatusLabel lblProgress;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblProgressPercent;
        private System.Windows.Forms.Button btnFilterEvents;
        private ProgressAnimator progressAnimator;
        private NnmMessaging.Connections.MelderiaConnection con;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.lblDateRange = new System.Windows.Forms.Label();
            this.pbar = new System.Windows.Forms.ToolStripProgressBar();
            this.label11 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvEvents = new System.Windows.Forms.TreeView();
            this.cmsEventDetails = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exportToCsvToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label7 = new System.Windows.Forms.Label();
            this.lblShownEvents = new System.Windows.Forms.Label();
            this.dgvEventDetails = new DataGridViewWrapper();
            this.btnSaveEvents = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDownloadEventLogs = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblArchiveFileName = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnFileManager = new System.Windows.Forms.Button();
            this.lblArchiveSize = new System.Windows.Forms.Label();
            this.lblArchiveCount = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.gbEventFiltering = new System.Windows.Forms.GroupBox();
            this.btnFilterEvents = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.btnShowAllEvents = new System.Windows.Forms.Button();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnClearEventLogs = new System.Windows.Forms.Button();
            this.lblRemoteSize = new System.Windows.Forms.Label();
            this.lblRemoteCount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblProgressPercent = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressAnimator = new SollaTra.EventLogViewer.ProgressAnimator();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.cmsEventDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEventDetails)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gbEventFiltering.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDateRange
            // 
            this.lblDateRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDateRange.AutoSize = true;
            this.lblDateRange.Location = new System.Drawing.Point(10, 468);
            this.lblDateRange.Name = "lblDateRange";
            this.lblDateRange.Size = new System.Drawing.Size(0, 13);
            this.lblDateRange.TabIndex = 8;
            // 
            // pbar
            // 
            this.pbar.Name = "pbar";
            this.pbar.Size = new System.Drawing.Size(200, 16);
            this.pbar.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 44);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(265, 13);
            this.label11.TabIndex = 13;
            this.label11.Text = "Select an item below to view event details for that date";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(145, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Events";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(226, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lblDateRange);
            this.splitContainer1.Panel1.Controls.Add(this.label11);
            this.splitContainer1.Panel1.Controls.Add(this.label4);
            this.splitContainer1.Panel1.Controls.Add(this.tvEvents);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(10, 50, 10, 10);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.label7);
            this.splitContainer1.Panel2.Controls.Add(this.lblShownEvents);
            this.splitContainer1.Panel2.Controls.Add(this.dgvEventDetails);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(10, 50, 10, 10);
            this.splitContainer1.Size = new System.Drawing.Size(638, 495);
            this.splitContainer1.SplitterDistance = 335;
            this.splitContainer1.TabIndex = 3;
            // 
            // tvEvents
            // 
            this.tvEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvEvents.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvEvents.ContextMenuStrip = this.cmsEventDetails;
            this.tvEvents.Location = new System.Drawing.Point(13, 60);
            this.tvEvents.Name = "tvEvents";
            this.tvEvents.Size = new System.Drawing.Size(308, 405);
            this.tvEvents.TabIndex = 5;
            // 
            // cmsEventDetails
            // 
            this.cmsEventDetails.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToCsvToolStripMenuItem});
            this.cmsEventDetails.Name = "cmsEventDetails";
            this.cmsEventDetails.Size = new System.Drawing.Size(146, 26);
            // 
            // exportToCsvToolStripMenuItem
            // 
            this.exportToCsvToolStripMenuItem.Name = "exportToCsvToolStripMenuItem";
            this.exportToCsvToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.exportToCsvToolStripMenuItem.Text = "Export to CSV";
            this.exportToCsvToolStripMenuItem.Click += new System.EventHandler(this.exportToCsvToolStripMenuItem_Click);
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(112, 23);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(70, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Event Details";
            // 
            // lblShownEvents
            // 
            this.lblShownEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblShownEvents.AutoSize = true;
            this.lblShownEvents.Location = new System.Drawing.Point(7, 468);
            this.lblShownEvents.Name = "lblShownEvents";
            this.lblShownEvents.Size = new System.Drawing.Size(0, 13);
            this.lblShownEvents.TabIndex = 0;
            // 
            // dgvEventDetails
            // 
            this.dgvEventDetails.AllowUserToAddRows = false;
            this.dgvEventDetails.AllowUserToDeleteRows = false;
            this.dgvEventDetails.AllowUserToResizeRows = false;
            this.dgvEventDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvEventDetails.BackgroundColor = System.Drawing.Color.White;
            this.dgvEventDetails.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvEventDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEventDetails.ContextMenuStrip = this.cmsEventDetails;
            this.dgvEventDetails.Location = new System.Drawing.Point(10, 60);
            this.dgvEventDetails.MultiSelect = false;
            this.dgvEventDetails.Name = "dgvEventDetails";
            this.dgvEventDetails.ReadOnly = true;
            this.dgvEventDetails.RowHeadersVisible = false;
            this.dgvEventDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEventDetails.Size = new System.Drawing.Size(275, 405);
            this.dgvEventDetails.StandardTab = true;
            this.dgvEventDetails.TabIndex = 4;
            this.dgvEventDetails.VirtualMode = true;
            this.dgvEventDetails.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEventDetails_ColumnHeaderMouseClick);
            this.dgvEventDetails.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEventDetails_CellValueNeeded);
            // 
            // btnSaveEvents
            // 
            this.btnSaveEvents.Enabled = false;
            this.btnSaveEvents.Location = new System.Drawing.Point(18, 127);
            this.btnSaveEvents.Name = "btnSaveEvents";
            this.btnSaveEvents.Size = new System.Drawing.Size(144, 23);
            this.btnSaveEvents.TabIndex = 4;
            this.btnSaveEvents.Text = "Save to disk";
            this.btnSaveEvents.UseVisualStyleBackColor = true;
            this.btnSaveEvents.Click += new System.EventHandler(this.btnSaveEvents_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(70, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Event Logs";
            // 
            // btnDownloadEventLogs
            // 
            this.btnDownloadEventLogs.Location = new System.Drawing.Point(18, 70);
            this.btnDownloadEventLogs.Name = "btnDownloadEventLogs";
            this.btnDownloadEventLogs.Size = new System.Drawing.Size(144, 23);
            this.btnDownloadEventLogs.TabIndex = 0;
            this.btnDownloadEventLogs.Text = "Download Events";
            this.btnDownloadEventLogs.UseVisualStyleBackColor = true;
            this.btnDownloadEventLogs.Click += new System.EventHandler(this.btnDownloadEventLogs_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.SystemColors.Control;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.splitContainer1);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Enabled = false;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(864, 495);
            this.panel2.TabIndex = 16;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.gbEventFiltering);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(226, 495);
            this.panel1.TabIndex = 2;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblArchiveFileName);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.btnFileManager);
            this.groupBox3.Controls.Add(this.lblArchiveSize);
            this.groupBox3.Controls.Add(this.lblArchiveCount);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Location = new System.Drawing.Point(14, 218);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(180, 131);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Archive File (Local Disk)";
            // 
            // lblArchiveFileName
            // 
            this.lblArchiveFileName.AutoEllipsis = true;
            this.lblArchiveFileName.Location = new System.Drawing.Point(75, 28);
            this.lblArchiveFileName.Name = "lblArchiveFileName";
            this.lblArchiveFileName.Size = new System.Drawing.Size(99, 13);
            this.lblArchiveFileName.TabIndex = 7;
            this.lblArchiveFileName.Text = "n/a";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Filename:";
            // 
            // btnFileManager
            // 
            this.btnFileManager.Location = new System.Drawing.Point(18, 97);
            this.btnFileManager.Name = "btnFileManager";
            this.btnFileManager.Size = new System.Drawing.Size(144, 23);
            this.btnFileManager.TabIndex = 4;
            this.btnFileManager.Text = "File Manager";
            this.btnFileManager.UseVisualStyleBackColor = true;
            this.btnFileManager.Click += new System.EventHandler(this.btnFileManager_Click);
            // 
            // lblArchiveSize
            // 
            this.lblArchiveSize.AutoSize = true;
            this.lblArchiveSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArchiveSize.Location = new System.Drawing.Point(75, 75);
            this.lblArchiveSize.Name = "lblArchiveSize";
            this.lblArchiveSize.Size = new System.Drawing.Size(24, 13);
            this.lblArchiveSize.TabIndex = 3;
            this.lblArchiveSize.Text = "n/a";
            // 
            // lblArchiveCount
            // 
            this.lblArchiveCount.AutoSize = true;
            this.lblArchiveCount.Location = new System.Drawing.Point(75, 52);
            this.lblArchiveCount.Name = "lblArchiveCount";
            this.lblArchiveCount.Size = new System.Drawing.Size(24, 13);
            this.lblArchiveCount.TabIndex = 2;
            this.lblArchiveCount.Text = "n/a";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(17, 75);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(30, 13);
            this.label12.TabIndex = 1;
            this.label12.Text = "Size:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(17, 52);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(38, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "Count:";
            // 
            // gbEventFiltering
            // 
            this.gbEventFiltering.Controls.Add(this.btnFilterEvents);
            this.gbEventFiltering.Controls.Add(this.label13);
            this.gbEventFiltering.Controls.Add(this.btnShowAllEvents);
            this.gbEventFiltering.Controls.Add(this.dtpFrom);
            this.gbEventFiltering.Controls.Add(this.label9);
            this.gbEventFiltering.Controls.Add(this.dtpTo);
            this.gbEventFiltering.Enabled = false;
            this.gbEventFiltering.Location = new System.Drawing.Point(14, 355);
            this.gbEventFiltering.Name = "gbEventFiltering";
            this.gbEventFiltering.Size = new System.Drawing.Size(180, 133);
            this.gbEventFiltering.TabIndex = 12;
            this.gbEventFiltering.TabStop = false;
            this.gbEventFiltering.Text = "Event filtering";
            // 
            // btnFilterEvents
            // 
            this.btnFilterEvents.Location = new System.Drawing.Point(18, 71);
            this.btnFilterEvents.Name = "btnFilterEvents";
            this.btnFilterEvents.Size = new System.Drawing.Size(144, 23);
            this.btnFilterEvents.TabIndex = 15;
            this.btnFilterEvents.Text = "Filter Events";
            this.btnFilterEvents.UseVisualStyleBackColor = true;
            this.btnFilterEvents.Click += new System.EventHandler(this.btnFilterEvents_Click);
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(17, 28);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(27, 13);
            this.label13.TabIndex = 14;
            this.label13.Text = "from";
            // 
            // btnShowAllEvents
            // 
            this.btnShowAllEvents.Location = new System.Drawing.Point(18, 103);
            this.btnShowAllEvents.Name = "btnShowAllEvents";
            this.btnShowAllEvents.Size = new System.Drawing.Size(144, 23);
            this.btnShowAllEvents.TabIndex = 13;
            this.btnShowAllEvents.Text = "Show All Events";
            this.btnShowAllEvents.UseVisualStyleBackColor = true;
            this.btnShowAllEvents.Click += new System.EventHandler(this.btnShowAllEvents_Click);
            // 
            // dtpFrom
            // 
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFrom.Location = new System.Drawing.Point(50, 22);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(95, 20);
            this.dtpFrom.TabIndex = 7;
            this.dtpFrom.Value = new System.DateTime(2010, 4, 5, 0, 0, 0, 0);
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(28, 51);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(16, 13);
            this.label9.TabIndex = 10;
            this.label9.Text = "to";
            // 
            // dtpTo
            // 
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTo.Location = new System.Drawing.Point(50, 45);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(95, 20);
            this.dtpTo.TabIndex = 8;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnSaveEvents);
            this.groupBox2.Controls.Add(this.btnClearEventLogs);
            this.groupBox2.Controls.Add(this.btnDownloadEventLogs);
            this.groupBox2.Controls.Add(this.lblRemoteSize);
            this.groupBox2.Controls.Add(this.lblRemoteCount);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new System.Drawing.Point(14, 44);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(180, 168);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "XRT 9000 (Remote)";
            // 
            // btnClearEventLogs
            // 
            this.btnClearEventLogs.Location = new System.Drawing.Point(18, 98);
            this.btnClearEventLogs.Name = "btnClearEventLogs";
            this.btnClearEventLogs.Size = new System.Drawing.Size(144, 23);
            this.btnClearEventLogs.TabIndex = 1;
            this.btnClearEventLogs.Text = "Clear Remote Log";
            this.btnClearEventLogs.UseVisualStyleBackColor = true;
            this.btnClearEventLogs.Click += new System.EventHandler(this.btnClearEventLogs_Click);
            // 
            // lblRemoteSize
            // 
            this.lblRemoteSize.AutoSize = true;
            this.lblRemoteSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRemoteSize.Location = new System.Drawing.Point(61, 47);
            this.lblRemoteSize.Name = "lblRemoteSize";
            this.lblRemoteSize.Size = new System.Drawing.Size(24, 13);
            this.lblRemoteSize.TabIndex = 3;
            this.lblRemoteSize.Text = "n/a";
            // 
            // lblRemoteCount
            // 
            this.lblRemoteCount.AutoSize = true;
            this.lblRemoteCount.Location = new System.Drawing.Point(61, 24);
            this.lblRemoteCount.Name = "lblRemoteCount";
            this.lblRemoteCount.Size = new System.Drawing.Size(24, 13);
            this.lblRemoteCount.TabIndex = 2;
            this.lblRemoteCount.Text = "n/a";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Size:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Count:";
            // 
            // lblProgress
            // 
            this.lblProgress.BackColor = System.Drawing.SystemColors.Control;
            this.lblProgress.Margin = new System.Windows.Forms.Padding(0, 3, 10, 2);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(313, 17);
            this.lblProgress.Spring = true;
            this.lblProgress.Text = "Downloading logs...";
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblProgress.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.lblProgress,
            this.pbar,
            this.lblProgressPercent});
            this.statusStrip1.Location = new System.Drawing.Point(0, 495);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(864, 22);
            this.statusStrip1.TabIndex = 15;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblProgressPercent
            // 
            this.lblProgressPercent.BackColor = System.Drawing.SystemColors.Control;
            this.lblProgressPercent.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
            this.lblProgressPercent.Name = "lblProgressPercent";
            this.lblProgressPercent.Size = new System.Drawing.Size(839, 17);
            this.lblProgressPercent.Spring = true;
            this.lblProgressPercent.Text = "25%";
            this.lblProgressPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProgressPercent.Visible = false;
            // 
            // progressAnimator
            // 
            this.progressAnimator.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.progressAnimator.AnimationMode = SollaTra.EventLogViewer.PROGRESS_ANIMATION_CONTROL_MODES.FILL_AND_REMOVE;
            this.progressAnimator.IndicatorBoxFillColor = System.Drawing.Color.DimGray;
            this.progressAnimator.IndicatorBoxHeight = 14;
            this.progressAnimator.IndicatorBoxSpacerWidth = 2;
            this.progressAnimator.IndicatorBoxWidth = 14;
            this.progressAnimator.Location = new System.Drawing.Point(267, 500);
            this.progressAnimator.Name = "progressAnimator";
            this.progressAnimator.Size = new System.Drawing.Size(330, 14);
            this.progressAnimator.TabIndex = 17;
            this.progressAnimator.TickInterval = 350;
            this.progressAnimator.Visible = false;
            // 
            // NewEventViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(864, 517);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.progressAnimator);
            this.Controls.Add(this.statusStrip1);
            this.Name = "NewEventViewer";
            this.ShowIcon = false;
            this.Text = "EventLogViewer";
            this.Shown += new System.EventHandler(this.NewEventViewer_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewEventViewer_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.cmsEventDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEventDetails)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gbEventFiltering.ResumeLayout(false);
            this.gbEventFiltering.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private string exportFileName = "";
        public bool downloadingInProgress = false;
        public bool archiveLoadInProgress = false;
        private NnmMessaging.FileXfer.FileTransfer fileTransfer = null;
        private EventDataMgr eventDataMgr = null;
        private long totalItemsToIndex = 0;
        private long itemsIndexedCount = 0;
        private int lastPercentageOfItemsIndexed = 0;
        private bool isUpdating = false;
        private string lastTvDateYear = "";
    }
}
