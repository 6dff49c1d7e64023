using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SollaTra.MultiSite
{
    public partial class MelderiaMultiSiteConfigForm
    {
        private IContainer components = null;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem siteToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbtnNew;
        private ToolStripButton tsbtnSave;
        private ToolStripButton tsbtnDelete;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripTextBox txtSearch;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblTotalSites;
        private SplitContainer splitContainer1;
        private ListView lstSites;
        private ColumnHeader colAlias;
        private ColumnHeader colSiteId;
        private ColumnHeader colNetworkId;
        private ColumnHeader colIpAddress;
        private ColumnHeader colPort;
        private ColumnHeader colNote;
        private Panel pnlSiteDetails;
        private Label lblAlias;
        private TextBox txtAlias;
        private Label lblSiteId;
        private TextBox txtSiteId;
        private Label lblNetworkId;
        private TextBox txtNetworkId;
        private Label lblIpAddress;
        private TextBox txtIpAddress;
        private Label lblPort;
        private TextBox txtPort;
        private Label lblNeighborSites;
        private TextBox txtNeighborSites;
        private Label lblNote;
        private TextBox txtNote;
        private Button btnSave;
        private Button btnDelete;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // Mono disposes the window before Main's FormClosed handler reverts the merge, and a
                // box disposed in Main's strip would stay there, so it leaves its strip first. Mono
                // also leaves a tool strip's items to the finalizer, where a text box crashes the
                // program as it ends.
                if (txtSearch.GetCurrentParent() != null)
                {
                    txtSearch.GetCurrentParent().Items.Remove(txtSearch);
                }
                txtSearch.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The site list on the left, the selected site's details on the right. The menu and the
        /// tool strip stay hidden here: Main merges them into its own while the form is active.
        /// </summary>
        private void InitializeComponent()
        {
            menuStrip1 = new MenuStrip();
            siteToolStripMenuItem = new ToolStripMenuItem();
            newToolStripMenuItem = new ToolStripMenuItem();
            saveToolStripMenuItem = new ToolStripMenuItem();
            deleteToolStripMenuItem = new ToolStripMenuItem();
            toolStrip1 = new ToolStrip();
            tsbtnNew = new ToolStripButton();
            tsbtnSave = new ToolStripButton();
            tsbtnDelete = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            toolStripLabel1 = new ToolStripLabel();
            txtSearch = new ToolStripTextBox();
            statusStrip1 = new StatusStrip();
            lblTotalSites = new ToolStripStatusLabel();
            splitContainer1 = new SplitContainer();
            lstSites = new ListView();
            colAlias = new ColumnHeader();
            colSiteId = new ColumnHeader();
            colNetworkId = new ColumnHeader();
            colIpAddress = new ColumnHeader();
            colPort = new ColumnHeader();
            colNote = new ColumnHeader();
            pnlSiteDetails = new Panel();
            lblAlias = new Label();
            txtAlias = new TextBox();
            lblSiteId = new Label();
            txtSiteId = new TextBox();
            lblNetworkId = new Label();
            txtNetworkId = new TextBox();
            lblIpAddress = new Label();
            txtIpAddress = new TextBox();
            lblPort = new Label();
            txtPort = new TextBox();
            lblNeighborSites = new Label();
            txtNeighborSites = new TextBox();
            lblNote = new Label();
            txtNote = new TextBox();
            btnSave = new Button();
            btnDelete = new Button();
            menuStrip1.SuspendLayout();
            toolStrip1.SuspendLayout();
            statusStrip1.SuspendLayout();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            pnlSiteDetails.SuspendLayout();
            SuspendLayout();
            // menuStrip1: merged into the main window's menu while the form is active
            menuStrip1.Items.AddRange(new ToolStripItem[] {
            siteToolStripMenuItem});
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(760, 24);
            menuStrip1.TabIndex = 0;
            menuStrip1.Visible = false;
            siteToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            newToolStripMenuItem,
            saveToolStripMenuItem,
            deleteToolStripMenuItem});
            siteToolStripMenuItem.Name = "siteToolStripMenuItem";
            siteToolStripMenuItem.Text = "@MultiSite&Site";
            newToolStripMenuItem.Name = "newToolStripMenuItem";
            newToolStripMenuItem.Text = "@MultiSiteNewSite";
            newToolStripMenuItem.Click += new EventHandler(New_Click);
            saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            saveToolStripMenuItem.Text = "@MultiSiteSaveSite";
            saveToolStripMenuItem.Click += new EventHandler(Save_Click);
            deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            deleteToolStripMenuItem.Text = "@MultiSiteDeleteSite";
            deleteToolStripMenuItem.Click += new EventHandler(Delete_Click);
            // toolStrip1: merged into the main window's tool strip while the form is active
            toolStrip1.Items.AddRange(new ToolStripItem[] {
            tsbtnNew,
            tsbtnSave,
            tsbtnDelete,
            toolStripSeparator1,
            toolStripLabel1,
            txtSearch});
            toolStrip1.Location = new Point(0, 24);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(760, 25);
            toolStrip1.TabIndex = 1;
            toolStrip1.Visible = false;
            tsbtnNew.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsbtnNew.Name = "tsbtnNew";
            tsbtnNew.Text = "@MultiSiteNewSite";
            tsbtnNew.Click += new EventHandler(New_Click);
            tsbtnSave.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsbtnSave.Name = "tsbtnSave";
            tsbtnSave.Text = "@MultiSiteSaveSite";
            tsbtnSave.Click += new EventHandler(Save_Click);
            tsbtnDelete.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsbtnDelete.Name = "tsbtnDelete";
            tsbtnDelete.Text = "@MultiSiteDeleteSite";
            tsbtnDelete.Click += new EventHandler(Delete_Click);
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Text = "@MultiSiteSearch";
            txtSearch.Name = "txtSearch";
            txtSearch.Size = new Size(150, 25);
            // Mono lays a tool strip text box out at its text's width, whatever its Size says.
            txtSearch.TextBox.MinimumSize = new Size(150, 0);
            // statusStrip1
            statusStrip1.Items.AddRange(new ToolStripItem[] {
            lblTotalSites});
            statusStrip1.Location = new Point(0, 438);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(760, 22);
            statusStrip1.TabIndex = 3;
            lblTotalSites.Name = "lblTotalSites";
            lblTotalSites.Text = "";
            // splitContainer1
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(lstSites);
            splitContainer1.Panel2.Controls.Add(pnlSiteDetails);
            splitContainer1.Size = new Size(760, 438);
            splitContainer1.SplitterDistance = 430;
            splitContainer1.TabIndex = 2;
            // lstSites: column 1, the site ID, is the one SortWrapperSites sorts as a number
            lstSites.Columns.AddRange(new ColumnHeader[] {
            colAlias,
            colSiteId,
            colNetworkId,
            colIpAddress,
            colPort,
            colNote});
            lstSites.Dock = DockStyle.Fill;
            lstSites.FullRowSelect = true;
            lstSites.HideSelection = false;
            lstSites.Location = new Point(0, 0);
            lstSites.Name = "lstSites";
            lstSites.Size = new Size(430, 438);
            lstSites.TabIndex = 0;
            lstSites.UseCompatibleStateImageBehavior = false;
            lstSites.View = View.Details;
            lstSites.ColumnClick += new ColumnClickEventHandler(lstSites_ColumnClick);
            lstSites.SelectedIndexChanged += new EventHandler(lstSites_SelectedIndexChanged);
            colAlias.Text = "@MultiSiteAlias";
            colAlias.Width = 110;
            colSiteId.Text = "@MultiSiteSiteId";
            colSiteId.Width = 55;
            colNetworkId.Text = "@MultiSiteNetworkId";
            colNetworkId.Width = 70;
            colIpAddress.Text = "@MultiSiteIpAddress";
            colIpAddress.Width = 95;
            colPort.Text = "@MultiSitePort";
            colPort.Width = 50;
            colNote.Text = "@MultiSiteNote";
            colNote.Width = 120;
            // pnlSiteDetails
            pnlSiteDetails.Controls.Add(lblAlias);
            pnlSiteDetails.Controls.Add(txtAlias);
            pnlSiteDetails.Controls.Add(lblSiteId);
            pnlSiteDetails.Controls.Add(txtSiteId);
            pnlSiteDetails.Controls.Add(lblNetworkId);
            pnlSiteDetails.Controls.Add(txtNetworkId);
            pnlSiteDetails.Controls.Add(lblIpAddress);
            pnlSiteDetails.Controls.Add(txtIpAddress);
            pnlSiteDetails.Controls.Add(lblPort);
            pnlSiteDetails.Controls.Add(txtPort);
            pnlSiteDetails.Controls.Add(lblNeighborSites);
            pnlSiteDetails.Controls.Add(txtNeighborSites);
            pnlSiteDetails.Controls.Add(lblNote);
            pnlSiteDetails.Controls.Add(txtNote);
            pnlSiteDetails.Controls.Add(btnSave);
            pnlSiteDetails.Controls.Add(btnDelete);
            pnlSiteDetails.Dock = DockStyle.Fill;
            pnlSiteDetails.Location = new Point(0, 0);
            pnlSiteDetails.Name = "pnlSiteDetails";
            pnlSiteDetails.Size = new Size(326, 438);
            pnlSiteDetails.TabIndex = 0;
            lblAlias.AutoSize = true;
            lblAlias.Location = new Point(12, 15);
            lblAlias.Name = "lblAlias";
            lblAlias.Text = "@MultiSiteAlias";
            txtAlias.Location = new Point(110, 12);
            txtAlias.MaxLength = 255;
            txtAlias.Name = "txtAlias";
            txtAlias.Size = new Size(200, 20);
            txtAlias.TabIndex = 0;
            lblSiteId.AutoSize = true;
            lblSiteId.Location = new Point(12, 41);
            lblSiteId.Name = "lblSiteId";
            lblSiteId.Text = "@MultiSiteSiteId";
            txtSiteId.Location = new Point(110, 38);
            txtSiteId.Name = "txtSiteId";
            txtSiteId.Size = new Size(80, 20);
            txtSiteId.TabIndex = 1;
            lblNetworkId.AutoSize = true;
            lblNetworkId.Location = new Point(12, 67);
            lblNetworkId.Name = "lblNetworkId";
            lblNetworkId.Text = "@MultiSiteNetworkId";
            txtNetworkId.Location = new Point(110, 64);
            txtNetworkId.Name = "txtNetworkId";
            txtNetworkId.Size = new Size(80, 20);
            txtNetworkId.TabIndex = 2;
            lblIpAddress.AutoSize = true;
            lblIpAddress.Location = new Point(12, 93);
            lblIpAddress.Name = "lblIpAddress";
            lblIpAddress.Text = "@MultiSiteIpAddress";
            txtIpAddress.Location = new Point(110, 90);
            txtIpAddress.Name = "txtIpAddress";
            txtIpAddress.Size = new Size(120, 20);
            txtIpAddress.TabIndex = 3;
            lblPort.AutoSize = true;
            lblPort.Location = new Point(12, 119);
            lblPort.Name = "lblPort";
            lblPort.Text = "@MultiSitePort";
            txtPort.Location = new Point(110, 116);
            txtPort.Name = "txtPort";
            txtPort.Size = new Size(80, 20);
            txtPort.TabIndex = 4;
            lblNeighborSites.AutoSize = true;
            lblNeighborSites.Location = new Point(12, 145);
            lblNeighborSites.Name = "lblNeighborSites";
            lblNeighborSites.Text = "@MultiSiteNeighborSites";
            txtNeighborSites.Location = new Point(110, 142);
            txtNeighborSites.Name = "txtNeighborSites";
            txtNeighborSites.Size = new Size(200, 20);
            txtNeighborSites.TabIndex = 5;
            lblNote.AutoSize = true;
            lblNote.Location = new Point(12, 171);
            lblNote.Name = "lblNote";
            lblNote.Text = "@MultiSiteNote";
            txtNote.Location = new Point(110, 168);
            txtNote.Multiline = true;
            txtNote.Name = "txtNote";
            txtNote.ScrollBars = ScrollBars.Vertical;
            txtNote.Size = new Size(200, 80);
            txtNote.TabIndex = 6;
            btnSave.Location = new Point(110, 262);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(95, 23);
            btnSave.TabIndex = 7;
            btnSave.Text = "@MultiSiteSaveSite";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new EventHandler(Save_Click);
            btnDelete.Location = new Point(215, 262);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(95, 23);
            btnDelete.TabIndex = 8;
            btnDelete.Text = "@MultiSiteDeleteSite";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += new EventHandler(Delete_Click);
            // MelderiaMultiSiteConfigForm
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(760, 460);
            Controls.Add(splitContainer1);
            Controls.Add(toolStrip1);
            Controls.Add(statusStrip1);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            Name = "MelderiaMultiSiteConfigForm";
            Text = "@MultiSiteConfiguration";
            Shown += new EventHandler(MelderiaMultiSiteConfigForm_Shown);
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            pnlSiteDetails.ResumeLayout(false);
            pnlSiteDetails.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
