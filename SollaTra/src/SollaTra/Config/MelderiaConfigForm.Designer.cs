namespace SollaTra.Config
{
    partial class MelderiaConfigForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.components = new System.ComponentModel.Container();
            this.ConfigTabs = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.gbSite = new System.Windows.Forms.GroupBox();
            this.gbMultisite = new System.Windows.Forms.GroupBox();
            this.gbNeighbors = new System.Windows.Forms.GroupBox();
            this.gbCalls = new System.Windows.Forms.GroupBox();
            this.gbOta = new System.Windows.Forms.GroupBox();
            this.gbAirtime = new System.Windows.Forms.GroupBox();
            this.gbSnmp = new System.Windows.Forms.GroupBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.gbOtaPorts = new System.Windows.Forms.GroupBox();
            this.gbTeleport = new System.Windows.Forms.GroupBox();
            this.gbPn = new System.Windows.Forms.GroupBox();
            this.gbLrrp = new System.Windows.Forms.GroupBox();
            this.gbTms = new System.Windows.Forms.GroupBox();
            this.gbNtp = new System.Windows.Forms.GroupBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.gbQueues = new System.Windows.Forms.GroupBox();
            this.gbLimits = new System.Windows.Forms.GroupBox();
            this.gbOverrides = new System.Windows.Forms.GroupBox();
            this.gbTiming = new System.Windows.Forms.GroupBox();
            this.gbBsi = new System.Windows.Forms.GroupBox();
            this.gbFqwt = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtLocalSiteId = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtLocalNetId = new System.Windows.Forms.TextBox();
            this.label72 = new System.Windows.Forms.Label();
            this.txtTcpControlPort = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtCCPeerId = new System.Windows.Forms.TextBox();
            this.rbSingleSite = new System.Windows.Forms.RadioButton();
            this.rbMultiSite = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.txtArbTime = new System.Windows.Forms.TextBox();
            this.chkIsArbitrating = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtMultisiteUdpStartPort = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtUdpSocketCount = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.txtMultisitePingInterval = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtP2pListenPort = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtClientUdpStartPort = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtRdacListenPort = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtNeighborSite1 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtNeighborSite2 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtNeighborSite3 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtNeighborSite4 = new System.Windows.Forms.TextBox();
            this.label71 = new System.Windows.Forms.Label();
            this.txtNeighborSite5 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtMaxNeighborSites = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtMaxNeighborSitesDisplayed = new System.Windows.Forms.TextBox();
            this.lblGroupCallInactivityTimer = new System.Windows.Forms.Label();
            this.txtGroupCallTimer = new System.Windows.Forms.TextBox();
            this.lblPrivateCallInactivityTimer = new System.Windows.Forms.Label();
            this.txtPrivateCallTimer = new System.Windows.Forms.TextBox();
            this.lblEmergencyCallTimer = new System.Windows.Forms.Label();
            this.txtEmergencyCallTimer = new System.Windows.Forms.TextBox();
            this.lblQueueCallTimeout = new System.Windows.Forms.Label();
            this.txtQueueCallTimeout = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtCallEndHangTime = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtCsbkCallRetry = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtCsbkCallRetryInterval = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtOtaNetByte = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtOtaGNetByte = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtOtaMtuBytes = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtOtaFragment = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtDmr2Id = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtAllCallId = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtRawDataPort = new System.Windows.Forms.TextBox();
            this.cbAirtimeCollection = new System.Windows.Forms.CheckBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtSnmpIpAddress = new System.Windows.Forms.TextBox();
            this.btnAddSnmpEntry = new System.Windows.Forms.Button();
            this.label31 = new System.Windows.Forms.Label();
            this.tbLrrpPort = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.tbLrrpCsbkTries = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.tbTextPort = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.tbTelemetryPort = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.tbRawPort = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.tbLrrpListenPort = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.tbPnListenPort = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.tbTextListenPort = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.tbTelemetryListenPort = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.tbRawListenPort = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.tbSubscriptionLimitPerSocket = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.tbSocketLimit = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.tbSendDelayMS = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.tbTmsMsgLimitPerSu = new System.Windows.Forms.TextBox();
            this.cbLrrpFixedResp = new System.Windows.Forms.CheckBox();
            this.label46 = new System.Windows.Forms.Label();
            this.txtLrrpRespAddress = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.txtLrrpRespPort = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.txtLrrpDelay = new System.Windows.Forms.TextBox();
            this.cbTmsFixedResp = new System.Windows.Forms.CheckBox();
            this.label49 = new System.Windows.Forms.Label();
            this.txtTmsRespAddress = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.txtTmsRespPort = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.txtTmsDelay = new System.Windows.Forms.TextBox();
            this.cbNtpServer = new System.Windows.Forms.CheckBox();
            this.label52 = new System.Windows.Forms.Label();
            this.tbNtpServerAddress = new System.Windows.Forms.TextBox();
            this.label102 = new System.Windows.Forms.Label();
            this.tbNtpClientUpdateIntervalMs = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.tbNeighborSessionQ = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.tbRadioEnDisQ = new System.Windows.Forms.TextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.tbCallAlertQ = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.tbGroupFileTransferQ = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.tbPrivateCallQueryQ = new System.Windows.Forms.TextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.tbRegQ = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.tbSuTextQ = new System.Windows.Forms.TextBox();
            this.label60 = new System.Windows.Forms.Label();
            this.tbLrrpQ = new System.Windows.Forms.TextBox();
            this.label61 = new System.Windows.Forms.Label();
            this.tbMaxBusyQSize = new System.Windows.Forms.TextBox();
            this.label62 = new System.Windows.Forms.Label();
            this.txtMaxSuEntries = new System.Windows.Forms.TextBox();
            this.label63 = new System.Windows.Forms.Label();
            this.txtMaxGroupEntries = new System.Windows.Forms.TextBox();
            this.label64 = new System.Windows.Forms.Label();
            this.txtMaxSites = new System.Windows.Forms.TextBox();
            this.label65 = new System.Windows.Forms.Label();
            this.txtNoRegResponses = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.txtNoAllowedDataSes = new System.Windows.Forms.TextBox();
            this.label67 = new System.Windows.Forms.Label();
            this.txtNumVoiceInbDataSess = new System.Windows.Forms.TextBox();
            this.label68 = new System.Windows.Forms.Label();
            this.tbAdvArbTime = new System.Windows.Forms.TextBox();
            this.label69 = new System.Windows.Forms.Label();
            this.txtSuInactivityTimeOverride = new System.Windows.Forms.TextBox();
            this.label70 = new System.Windows.Forms.Label();
            this.txtAttThZero = new System.Windows.Forms.TextBox();
            this.label73 = new System.Windows.Forms.Label();
            this.txtAttThOne = new System.Windows.Forms.TextBox();
            this.label74 = new System.Windows.Forms.Label();
            this.txtAttThTwo = new System.Windows.Forms.TextBox();
            this.label75 = new System.Windows.Forms.Label();
            this.txtAttSampleMs = new System.Windows.Forms.TextBox();
            this.label76 = new System.Windows.Forms.Label();
            this.txtXnlTimeout = new System.Windows.Forms.TextBox();
            this.label77 = new System.Windows.Forms.Label();
            this.txtXnlRetires = new System.Windows.Forms.TextBox();
            this.label78 = new System.Windows.Forms.Label();
            this.txtDataSchedulerInteravl = new System.Windows.Forms.TextBox();
            this.label79 = new System.Windows.Forms.Label();
            this.txtDsStartupDelay = new System.Windows.Forms.TextBox();
            this.label80 = new System.Windows.Forms.Label();
            this.txtMaxResourceAge = new System.Windows.Forms.TextBox();
            this.label81 = new System.Windows.Forms.Label();
            this.txtResourceAgeSampleMs = new System.Windows.Forms.TextBox();
            this.label82 = new System.Windows.Forms.Label();
            this.txtSesWatchdogMs = new System.Windows.Forms.TextBox();
            this.label83 = new System.Windows.Forms.Label();
            this.txtCircIntervalMs = new System.Windows.Forms.TextBox();
            this.label84 = new System.Windows.Forms.Label();
            this.tbRebootDelayMs = new System.Windows.Forms.TextBox();
            this.label85 = new System.Windows.Forms.Label();
            this.tbNetFacSite2SiteReadTimeoutMs = new System.Windows.Forms.TextBox();
            this.label86 = new System.Windows.Forms.Label();
            this.tbNetFacSite2NmReadTimeoutMs = new System.Windows.Forms.TextBox();
            this.label87 = new System.Windows.Forms.Label();
            this.tbNetMsgSite2SiteTimeout = new System.Windows.Forms.TextBox();
            this.cbRepeatersOn = new System.Windows.Forms.CheckBox();
            this.label88 = new System.Windows.Forms.Label();
            this.tbRepeater1 = new System.Windows.Forms.TextBox();
            this.tbRepeaterInterval1 = new System.Windows.Forms.TextBox();
            this.label89 = new System.Windows.Forms.Label();
            this.tbRepeater2 = new System.Windows.Forms.TextBox();
            this.tbRepeaterInterval2 = new System.Windows.Forms.TextBox();
            this.label90 = new System.Windows.Forms.Label();
            this.tbRepeater3 = new System.Windows.Forms.TextBox();
            this.tbRepeaterInterval3 = new System.Windows.Forms.TextBox();
            this.label91 = new System.Windows.Forms.Label();
            this.tbRepeater4 = new System.Windows.Forms.TextBox();
            this.tbRepeaterInterval4 = new System.Windows.Forms.TextBox();
            this.label92 = new System.Windows.Forms.Label();
            this.tbRepeater5 = new System.Windows.Forms.TextBox();
            this.tbRepeaterInterval5 = new System.Windows.Forms.TextBox();
            this.label93 = new System.Windows.Forms.Label();
            this.tbRepeater6 = new System.Windows.Forms.TextBox();
            this.tbRepeaterInterval6 = new System.Windows.Forms.TextBox();
            this.label94 = new System.Windows.Forms.Label();
            this.tbRepeater7 = new System.Windows.Forms.TextBox();
            this.tbRepeaterInterval7 = new System.Windows.Forms.TextBox();
            this.label95 = new System.Windows.Forms.Label();
            this.tbRepeater8 = new System.Windows.Forms.TextBox();
            this.tbRepeaterInterval8 = new System.Windows.Forms.TextBox();
            this.label96 = new System.Windows.Forms.Label();
            this.tbRepeater9 = new System.Windows.Forms.TextBox();
            this.tbRepeaterInterval9 = new System.Windows.Forms.TextBox();
            this.label97 = new System.Windows.Forms.Label();
            this.tbRepeater10 = new System.Windows.Forms.TextBox();
            this.tbRepeaterInterval10 = new System.Windows.Forms.TextBox();
            this.label98 = new System.Windows.Forms.Label();
            this.tbRepeater11 = new System.Windows.Forms.TextBox();
            this.tbRepeaterInterval11 = new System.Windows.Forms.TextBox();
            this.label99 = new System.Windows.Forms.Label();
            this.tbRepeater12 = new System.Windows.Forms.TextBox();
            this.tbRepeaterInterval12 = new System.Windows.Forms.TextBox();
            this.label100 = new System.Windows.Forms.Label();
            this.tbRepeater13 = new System.Windows.Forms.TextBox();
            this.tbRepeaterInterval13 = new System.Windows.Forms.TextBox();
            this.label101 = new System.Windows.Forms.Label();
            this.tbRepeater14 = new System.Windows.Forms.TextBox();
            this.tbRepeaterInterval14 = new System.Windows.Forms.TextBox();
            this.label103 = new System.Windows.Forms.Label();
            this.tbRepeater15 = new System.Windows.Forms.TextBox();
            this.tbRepeaterInterval15 = new System.Windows.Forms.TextBox();
            this.pnlFqwt = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.siteConfigErr = new System.Windows.Forms.ErrorProvider(this.components);
            this.ConfigTabs.SuspendLayout();
            this.gbSite.SuspendLayout();
            this.gbMultisite.SuspendLayout();
            this.gbNeighbors.SuspendLayout();
            this.gbCalls.SuspendLayout();
            this.gbOta.SuspendLayout();
            this.gbAirtime.SuspendLayout();
            this.gbSnmp.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.gbOtaPorts.SuspendLayout();
            this.gbTeleport.SuspendLayout();
            this.gbPn.SuspendLayout();
            this.gbLrrp.SuspendLayout();
            this.gbTms.SuspendLayout();
            this.gbNtp.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.gbQueues.SuspendLayout();
            this.gbLimits.SuspendLayout();
            this.gbOverrides.SuspendLayout();
            this.gbTiming.SuspendLayout();
            this.gbBsi.SuspendLayout();
            this.gbFqwt.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.siteConfigErr)).BeginInit();
            this.SuspendLayout();
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 23);
            this.label16.Name = "label16";
            this.label16.Text = "Local Site ID:";
            this.label16.Click += new System.EventHandler(this.label16_Click);
            // 
            // txtLocalSiteId
            // 
            this.txtLocalSiteId.Location = new System.Drawing.Point(200, 20);
            this.txtLocalSiteId.Name = "txtLocalSiteId";
            this.txtLocalSiteId.Size = new System.Drawing.Size(120, 20);
            this.txtLocalSiteId.Validating += new System.ComponentModel.CancelEventHandler(this.txtLocalSiteId_Validating);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 49);
            this.label17.Name = "label17";
            this.label17.Text = "Local Network ID:";
            // 
            // txtLocalNetId
            // 
            this.txtLocalNetId.Location = new System.Drawing.Point(200, 46);
            this.txtLocalNetId.Name = "txtLocalNetId";
            this.txtLocalNetId.Size = new System.Drawing.Size(120, 20);
            this.txtLocalNetId.Validating += new System.ComponentModel.CancelEventHandler(this.txtLocalNetId_Validating);
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(6, 75);
            this.label72.Name = "label72";
            this.label72.Text = "TCP Control Port:";
            // 
            // txtTcpControlPort
            // 
            this.txtTcpControlPort.Location = new System.Drawing.Point(200, 72);
            this.txtTcpControlPort.Name = "txtTcpControlPort";
            this.txtTcpControlPort.Size = new System.Drawing.Size(120, 20);
            this.txtTcpControlPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtTcpControlPort_Validating);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 101);
            this.label14.Name = "label14";
            this.label14.Text = "Control Channel Peer ID:";
            // 
            // txtCCPeerId
            // 
            this.txtCCPeerId.Location = new System.Drawing.Point(200, 98);
            this.txtCCPeerId.Name = "txtCCPeerId";
            this.txtCCPeerId.Size = new System.Drawing.Size(120, 20);
            this.txtCCPeerId.Validating += new System.ComponentModel.CancelEventHandler(this.txtCCPeerId_Validating);
            // 
            // rbSingleSite
            // 
            this.rbSingleSite.AutoSize = true;
            this.rbSingleSite.Location = new System.Drawing.Point(9, 124);
            this.rbSingleSite.Name = "rbSingleSite";
            this.rbSingleSite.Text = "Single Site";
            this.rbSingleSite.UseVisualStyleBackColor = true;
            // 
            // rbMultiSite
            // 
            this.rbMultiSite.AutoSize = true;
            this.rbMultiSite.Location = new System.Drawing.Point(119, 124);
            this.rbMultiSite.Name = "rbMultiSite";
            this.rbMultiSite.Text = "Multisite";
            this.rbMultiSite.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 153);
            this.label3.Name = "label3";
            this.label3.Text = "Arbitration Time (ms):";
            // 
            // txtArbTime
            // 
            this.txtArbTime.Location = new System.Drawing.Point(200, 150);
            this.txtArbTime.Name = "txtArbTime";
            this.txtArbTime.Size = new System.Drawing.Size(120, 20);
            this.txtArbTime.Validating += new System.ComponentModel.CancelEventHandler(this.txtArbTime_Validating);
            // 
            // chkIsArbitrating
            // 
            this.chkIsArbitrating.AutoSize = true;
            this.chkIsArbitrating.Location = new System.Drawing.Point(9, 176);
            this.chkIsArbitrating.Name = "chkIsArbitrating";
            this.chkIsArbitrating.Text = "Arbitrating";
            this.chkIsArbitrating.UseVisualStyleBackColor = true;
            // 
            // gbSite
            // 
            this.gbSite.Controls.Add(this.label16);
            this.gbSite.Controls.Add(this.txtLocalSiteId);
            this.gbSite.Controls.Add(this.label17);
            this.gbSite.Controls.Add(this.txtLocalNetId);
            this.gbSite.Controls.Add(this.label72);
            this.gbSite.Controls.Add(this.txtTcpControlPort);
            this.gbSite.Controls.Add(this.label14);
            this.gbSite.Controls.Add(this.txtCCPeerId);
            this.gbSite.Controls.Add(this.rbSingleSite);
            this.gbSite.Controls.Add(this.rbMultiSite);
            this.gbSite.Controls.Add(this.label3);
            this.gbSite.Controls.Add(this.txtArbTime);
            this.gbSite.Controls.Add(this.chkIsArbitrating);
            this.gbSite.Location = new System.Drawing.Point(6, 6);
            this.gbSite.Name = "gbSite";
            this.gbSite.Size = new System.Drawing.Size(330, 208);
            this.gbSite.TabStop = false;
            this.gbSite.Text = "Site";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 23);
            this.label19.Name = "label19";
            this.label19.Text = "Multisite UDP Start Port:";
            // 
            // txtMultisiteUdpStartPort
            // 
            this.txtMultisiteUdpStartPort.Location = new System.Drawing.Point(200, 20);
            this.txtMultisiteUdpStartPort.Name = "txtMultisiteUdpStartPort";
            this.txtMultisiteUdpStartPort.Size = new System.Drawing.Size(120, 20);
            this.txtMultisiteUdpStartPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtMultisiteUdpStartPort_Validating);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 49);
            this.label18.Name = "label18";
            this.label18.Text = "UDP Socket Count:";
            // 
            // txtUdpSocketCount
            // 
            this.txtUdpSocketCount.Location = new System.Drawing.Point(200, 46);
            this.txtUdpSocketCount.Name = "txtUdpSocketCount";
            this.txtUdpSocketCount.Size = new System.Drawing.Size(120, 20);
            this.txtUdpSocketCount.Validating += new System.ComponentModel.CancelEventHandler(this.txtUdpSocketCount_Validating);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(6, 75);
            this.label41.Name = "label41";
            this.label41.Text = "Multisite Ping Interval (ms):";
            // 
            // txtMultisitePingInterval
            // 
            this.txtMultisitePingInterval.Location = new System.Drawing.Point(200, 72);
            this.txtMultisitePingInterval.Name = "txtMultisitePingInterval";
            this.txtMultisitePingInterval.Size = new System.Drawing.Size(120, 20);
            this.txtMultisitePingInterval.Validating += new System.ComponentModel.CancelEventHandler(this.txtMultisitePingInterval_Validating);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 101);
            this.label13.Name = "label13";
            this.label13.Text = "Repeater P2P Listen Port:";
            // 
            // txtP2pListenPort
            // 
            this.txtP2pListenPort.Location = new System.Drawing.Point(200, 98);
            this.txtP2pListenPort.Name = "txtP2pListenPort";
            this.txtP2pListenPort.Size = new System.Drawing.Size(120, 20);
            this.txtP2pListenPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtP2pListenPort_Validating);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 127);
            this.label20.Name = "label20";
            this.label20.Text = "Client UDP Start Port:";
            // 
            // txtClientUdpStartPort
            // 
            this.txtClientUdpStartPort.Location = new System.Drawing.Point(200, 124);
            this.txtClientUdpStartPort.Name = "txtClientUdpStartPort";
            this.txtClientUdpStartPort.Size = new System.Drawing.Size(120, 20);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 153);
            this.label21.Name = "label21";
            this.label21.Text = "RDAC Listen Port:";
            // 
            // txtRdacListenPort
            // 
            this.txtRdacListenPort.Location = new System.Drawing.Point(200, 150);
            this.txtRdacListenPort.Name = "txtRdacListenPort";
            this.txtRdacListenPort.Size = new System.Drawing.Size(120, 20);
            // 
            // gbMultisite
            // 
            this.gbMultisite.Controls.Add(this.label19);
            this.gbMultisite.Controls.Add(this.txtMultisiteUdpStartPort);
            this.gbMultisite.Controls.Add(this.label18);
            this.gbMultisite.Controls.Add(this.txtUdpSocketCount);
            this.gbMultisite.Controls.Add(this.label41);
            this.gbMultisite.Controls.Add(this.txtMultisitePingInterval);
            this.gbMultisite.Controls.Add(this.label13);
            this.gbMultisite.Controls.Add(this.txtP2pListenPort);
            this.gbMultisite.Controls.Add(this.label20);
            this.gbMultisite.Controls.Add(this.txtClientUdpStartPort);
            this.gbMultisite.Controls.Add(this.label21);
            this.gbMultisite.Controls.Add(this.txtRdacListenPort);
            this.gbMultisite.Location = new System.Drawing.Point(344, 6);
            this.gbMultisite.Name = "gbMultisite";
            this.gbMultisite.Size = new System.Drawing.Size(330, 182);
            this.gbMultisite.TabStop = false;
            this.gbMultisite.Text = "Multisite Ports";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 23);
            this.label8.Name = "label8";
            this.label8.Text = "Neighbor Site 1:";
            // 
            // txtNeighborSite1
            // 
            this.txtNeighborSite1.Location = new System.Drawing.Point(200, 20);
            this.txtNeighborSite1.Name = "txtNeighborSite1";
            this.txtNeighborSite1.Size = new System.Drawing.Size(120, 20);
            this.txtNeighborSite1.Validating += new System.ComponentModel.CancelEventHandler(this.txtNeighborSite1_Validating);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 49);
            this.label11.Name = "label11";
            this.label11.Text = "Neighbor Site 2:";
            // 
            // txtNeighborSite2
            // 
            this.txtNeighborSite2.Location = new System.Drawing.Point(200, 46);
            this.txtNeighborSite2.Name = "txtNeighborSite2";
            this.txtNeighborSite2.Size = new System.Drawing.Size(120, 20);
            this.txtNeighborSite2.Validating += new System.ComponentModel.CancelEventHandler(this.txtNeighborSite2_Validating);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 75);
            this.label12.Name = "label12";
            this.label12.Text = "Neighbor Site 3:";
            // 
            // txtNeighborSite3
            // 
            this.txtNeighborSite3.Location = new System.Drawing.Point(200, 72);
            this.txtNeighborSite3.Name = "txtNeighborSite3";
            this.txtNeighborSite3.Size = new System.Drawing.Size(120, 20);
            this.txtNeighborSite3.Validating += new System.ComponentModel.CancelEventHandler(this.txtNeighborSite3_Validating);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 101);
            this.label15.Name = "label15";
            this.label15.Text = "Neighbor Site 4:";
            // 
            // txtNeighborSite4
            // 
            this.txtNeighborSite4.Location = new System.Drawing.Point(200, 98);
            this.txtNeighborSite4.Name = "txtNeighborSite4";
            this.txtNeighborSite4.Size = new System.Drawing.Size(120, 20);
            this.txtNeighborSite4.Validating += new System.ComponentModel.CancelEventHandler(this.txtNeighborSite4_Validating);
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(6, 127);
            this.label71.Name = "label71";
            this.label71.Text = "Neighbor Site 5:";
            // 
            // txtNeighborSite5
            // 
            this.txtNeighborSite5.Location = new System.Drawing.Point(200, 124);
            this.txtNeighborSite5.Name = "txtNeighborSite5";
            this.txtNeighborSite5.Size = new System.Drawing.Size(120, 20);
            this.txtNeighborSite5.Validating += new System.ComponentModel.CancelEventHandler(this.txtNeighborSite5_Validating);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(6, 153);
            this.label22.Name = "label22";
            this.label22.Text = "Max Neighbor Sites:";
            // 
            // txtMaxNeighborSites
            // 
            this.txtMaxNeighborSites.Location = new System.Drawing.Point(200, 150);
            this.txtMaxNeighborSites.Name = "txtMaxNeighborSites";
            this.txtMaxNeighborSites.Size = new System.Drawing.Size(120, 20);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 179);
            this.label23.Name = "label23";
            this.label23.Text = "Max Neighbor Sites Displayed:";
            // 
            // txtMaxNeighborSitesDisplayed
            // 
            this.txtMaxNeighborSitesDisplayed.Location = new System.Drawing.Point(200, 176);
            this.txtMaxNeighborSitesDisplayed.Name = "txtMaxNeighborSitesDisplayed";
            this.txtMaxNeighborSitesDisplayed.Size = new System.Drawing.Size(120, 20);
            // 
            // gbNeighbors
            // 
            this.gbNeighbors.Controls.Add(this.label8);
            this.gbNeighbors.Controls.Add(this.txtNeighborSite1);
            this.gbNeighbors.Controls.Add(this.label11);
            this.gbNeighbors.Controls.Add(this.txtNeighborSite2);
            this.gbNeighbors.Controls.Add(this.label12);
            this.gbNeighbors.Controls.Add(this.txtNeighborSite3);
            this.gbNeighbors.Controls.Add(this.label15);
            this.gbNeighbors.Controls.Add(this.txtNeighborSite4);
            this.gbNeighbors.Controls.Add(this.label71);
            this.gbNeighbors.Controls.Add(this.txtNeighborSite5);
            this.gbNeighbors.Controls.Add(this.label22);
            this.gbNeighbors.Controls.Add(this.txtMaxNeighborSites);
            this.gbNeighbors.Controls.Add(this.label23);
            this.gbNeighbors.Controls.Add(this.txtMaxNeighborSitesDisplayed);
            this.gbNeighbors.Location = new System.Drawing.Point(682, 6);
            this.gbNeighbors.Name = "gbNeighbors";
            this.gbNeighbors.Size = new System.Drawing.Size(330, 208);
            this.gbNeighbors.TabStop = false;
            this.gbNeighbors.Text = "Neighbor Sites";
            // 
            // lblGroupCallInactivityTimer
            // 
            this.lblGroupCallInactivityTimer.AutoSize = true;
            this.lblGroupCallInactivityTimer.Location = new System.Drawing.Point(6, 23);
            this.lblGroupCallInactivityTimer.Name = "lblGroupCallInactivityTimer";
            this.lblGroupCallInactivityTimer.Text = "Group Call Inactivity Timer (ms):";
            // 
            // txtGroupCallTimer
            // 
            this.txtGroupCallTimer.Location = new System.Drawing.Point(200, 20);
            this.txtGroupCallTimer.Name = "txtGroupCallTimer";
            this.txtGroupCallTimer.Size = new System.Drawing.Size(120, 20);
            this.txtGroupCallTimer.Validating += new System.ComponentModel.CancelEventHandler(this.txtCallTimer_Validating);
            // 
            // lblPrivateCallInactivityTimer
            // 
            this.lblPrivateCallInactivityTimer.AutoSize = true;
            this.lblPrivateCallInactivityTimer.Location = new System.Drawing.Point(6, 49);
            this.lblPrivateCallInactivityTimer.Name = "lblPrivateCallInactivityTimer";
            this.lblPrivateCallInactivityTimer.Text = "Private Call Inactivity Timer (ms):";
            // 
            // txtPrivateCallTimer
            // 
            this.txtPrivateCallTimer.Location = new System.Drawing.Point(200, 46);
            this.txtPrivateCallTimer.Name = "txtPrivateCallTimer";
            this.txtPrivateCallTimer.Size = new System.Drawing.Size(120, 20);
            this.txtPrivateCallTimer.Validating += new System.ComponentModel.CancelEventHandler(this.txtPrivateCallTimer_Validating);
            // 
            // lblEmergencyCallTimer
            // 
            this.lblEmergencyCallTimer.AutoSize = true;
            this.lblEmergencyCallTimer.Location = new System.Drawing.Point(6, 75);
            this.lblEmergencyCallTimer.Name = "lblEmergencyCallTimer";
            this.lblEmergencyCallTimer.Text = "Emergency Call Timer (s):";
            // 
            // txtEmergencyCallTimer
            // 
            this.txtEmergencyCallTimer.Location = new System.Drawing.Point(200, 72);
            this.txtEmergencyCallTimer.Name = "txtEmergencyCallTimer";
            this.txtEmergencyCallTimer.Size = new System.Drawing.Size(120, 20);
            this.txtEmergencyCallTimer.Validating += new System.ComponentModel.CancelEventHandler(this.txtEmergencyCallTimer_Validating);
            // 
            // lblQueueCallTimeout
            // 
            this.lblQueueCallTimeout.AutoSize = true;
            this.lblQueueCallTimeout.Location = new System.Drawing.Point(6, 101);
            this.lblQueueCallTimeout.Name = "lblQueueCallTimeout";
            this.lblQueueCallTimeout.Text = "Queue Call Timeout (ms):";
            // 
            // txtQueueCallTimeout
            // 
            this.txtQueueCallTimeout.Location = new System.Drawing.Point(200, 98);
            this.txtQueueCallTimeout.Name = "txtQueueCallTimeout";
            this.txtQueueCallTimeout.Size = new System.Drawing.Size(120, 20);
            this.txtQueueCallTimeout.Validating += new System.ComponentModel.CancelEventHandler(this.txtQueueCallTimeout_Validating);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 127);
            this.label24.Name = "label24";
            this.label24.Text = "Call End Hang Time (ms):";
            // 
            // txtCallEndHangTime
            // 
            this.txtCallEndHangTime.Location = new System.Drawing.Point(200, 124);
            this.txtCallEndHangTime.Name = "txtCallEndHangTime";
            this.txtCallEndHangTime.Size = new System.Drawing.Size(120, 20);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 153);
            this.label7.Name = "label7";
            this.label7.Text = "CSBK Call Retries:";
            // 
            // txtCsbkCallRetry
            // 
            this.txtCsbkCallRetry.Location = new System.Drawing.Point(200, 150);
            this.txtCsbkCallRetry.Name = "txtCsbkCallRetry";
            this.txtCsbkCallRetry.Size = new System.Drawing.Size(120, 20);
            this.txtCsbkCallRetry.Validating += new System.ComponentModel.CancelEventHandler(this.txtCsbkCallRetry_Validating);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 179);
            this.label10.Name = "label10";
            this.label10.Text = "CSBK Call Retry Interval (ms):";
            // 
            // txtCsbkCallRetryInterval
            // 
            this.txtCsbkCallRetryInterval.Location = new System.Drawing.Point(200, 176);
            this.txtCsbkCallRetryInterval.Name = "txtCsbkCallRetryInterval";
            this.txtCsbkCallRetryInterval.Size = new System.Drawing.Size(120, 20);
            this.txtCsbkCallRetryInterval.Validating += new System.ComponentModel.CancelEventHandler(this.txtCsbkCallRetryInterval_Validating);
            // 
            // gbCalls
            // 
            this.gbCalls.Controls.Add(this.lblGroupCallInactivityTimer);
            this.gbCalls.Controls.Add(this.txtGroupCallTimer);
            this.gbCalls.Controls.Add(this.lblPrivateCallInactivityTimer);
            this.gbCalls.Controls.Add(this.txtPrivateCallTimer);
            this.gbCalls.Controls.Add(this.lblEmergencyCallTimer);
            this.gbCalls.Controls.Add(this.txtEmergencyCallTimer);
            this.gbCalls.Controls.Add(this.lblQueueCallTimeout);
            this.gbCalls.Controls.Add(this.txtQueueCallTimeout);
            this.gbCalls.Controls.Add(this.label24);
            this.gbCalls.Controls.Add(this.txtCallEndHangTime);
            this.gbCalls.Controls.Add(this.label7);
            this.gbCalls.Controls.Add(this.txtCsbkCallRetry);
            this.gbCalls.Controls.Add(this.label10);
            this.gbCalls.Controls.Add(this.txtCsbkCallRetryInterval);
            this.gbCalls.Location = new System.Drawing.Point(344, 194);
            this.gbCalls.Name = "gbCalls";
            this.gbCalls.Size = new System.Drawing.Size(330, 208);
            this.gbCalls.TabStop = false;
            this.gbCalls.Text = "Calls";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 23);
            this.label5.Name = "label5";
            this.label5.Text = "OTA Network Byte:";
            // 
            // txtOtaNetByte
            // 
            this.txtOtaNetByte.Location = new System.Drawing.Point(200, 20);
            this.txtOtaNetByte.Name = "txtOtaNetByte";
            this.txtOtaNetByte.Size = new System.Drawing.Size(120, 20);
            this.txtOtaNetByte.Validating += new System.ComponentModel.CancelEventHandler(this.txtOtaNetByte_Validating);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 49);
            this.label6.Name = "label6";
            this.label6.Text = "OTA Group Network Byte:";
            // 
            // txtOtaGNetByte
            // 
            this.txtOtaGNetByte.Location = new System.Drawing.Point(200, 46);
            this.txtOtaGNetByte.Name = "txtOtaGNetByte";
            this.txtOtaGNetByte.Size = new System.Drawing.Size(120, 20);
            this.txtOtaGNetByte.Validating += new System.ComponentModel.CancelEventHandler(this.txtOtaGNetByte_Validating);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(6, 75);
            this.label25.Name = "label25";
            this.label25.Text = "OTA MTU (bytes):";
            // 
            // txtOtaMtuBytes
            // 
            this.txtOtaMtuBytes.Location = new System.Drawing.Point(200, 72);
            this.txtOtaMtuBytes.Name = "txtOtaMtuBytes";
            this.txtOtaMtuBytes.Size = new System.Drawing.Size(120, 20);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 101);
            this.label26.Name = "label26";
            this.label26.Text = "OTA Fragment Size (bytes):";
            // 
            // txtOtaFragment
            // 
            this.txtOtaFragment.Location = new System.Drawing.Point(200, 98);
            this.txtOtaFragment.Name = "txtOtaFragment";
            this.txtOtaFragment.Size = new System.Drawing.Size(120, 20);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(6, 127);
            this.label27.Name = "label27";
            this.label27.Text = "Controller DMR II ID:";
            // 
            // txtDmr2Id
            // 
            this.txtDmr2Id.Location = new System.Drawing.Point(200, 124);
            this.txtDmr2Id.Name = "txtDmr2Id";
            this.txtDmr2Id.Size = new System.Drawing.Size(120, 20);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(6, 153);
            this.label28.Name = "label28";
            this.label28.Text = "Data All Call ID:";
            // 
            // txtAllCallId
            // 
            this.txtAllCallId.Location = new System.Drawing.Point(200, 150);
            this.txtAllCallId.Name = "txtAllCallId";
            this.txtAllCallId.Size = new System.Drawing.Size(120, 20);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(6, 179);
            this.label29.Name = "label29";
            this.label29.Text = "Raw Data Port:";
            // 
            // txtRawDataPort
            // 
            this.txtRawDataPort.Location = new System.Drawing.Point(200, 176);
            this.txtRawDataPort.Name = "txtRawDataPort";
            this.txtRawDataPort.Size = new System.Drawing.Size(120, 20);
            // 
            // gbOta
            // 
            this.gbOta.Controls.Add(this.label5);
            this.gbOta.Controls.Add(this.txtOtaNetByte);
            this.gbOta.Controls.Add(this.label6);
            this.gbOta.Controls.Add(this.txtOtaGNetByte);
            this.gbOta.Controls.Add(this.label25);
            this.gbOta.Controls.Add(this.txtOtaMtuBytes);
            this.gbOta.Controls.Add(this.label26);
            this.gbOta.Controls.Add(this.txtOtaFragment);
            this.gbOta.Controls.Add(this.label27);
            this.gbOta.Controls.Add(this.txtDmr2Id);
            this.gbOta.Controls.Add(this.label28);
            this.gbOta.Controls.Add(this.txtAllCallId);
            this.gbOta.Controls.Add(this.label29);
            this.gbOta.Controls.Add(this.txtRawDataPort);
            this.gbOta.Location = new System.Drawing.Point(6, 220);
            this.gbOta.Name = "gbOta";
            this.gbOta.Size = new System.Drawing.Size(330, 208);
            this.gbOta.TabStop = false;
            this.gbOta.Text = "Over The Air";
            // 
            // cbAirtimeCollection
            // 
            this.cbAirtimeCollection.AutoSize = true;
            this.cbAirtimeCollection.Location = new System.Drawing.Point(9, 20);
            this.cbAirtimeCollection.Name = "cbAirtimeCollection";
            this.cbAirtimeCollection.Text = "Enable Airtime Collection";
            this.cbAirtimeCollection.UseVisualStyleBackColor = true;
            // 
            // gbAirtime
            // 
            this.gbAirtime.Controls.Add(this.cbAirtimeCollection);
            this.gbAirtime.Location = new System.Drawing.Point(682, 220);
            this.gbAirtime.Name = "gbAirtime";
            this.gbAirtime.Size = new System.Drawing.Size(330, 52);
            this.gbAirtime.TabStop = false;
            this.gbAirtime.Text = "Airtime";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(6, 23);
            this.label30.Name = "label30";
            this.label30.Text = "Trap Target IP:";
            // 
            // txtSnmpIpAddress
            // 
            this.txtSnmpIpAddress.Location = new System.Drawing.Point(110, 20);
            this.txtSnmpIpAddress.Name = "txtSnmpIpAddress";
            this.txtSnmpIpAddress.Size = new System.Drawing.Size(120, 20);
            // 
            // btnAddSnmpEntry
            // 
            this.btnAddSnmpEntry.Location = new System.Drawing.Point(236, 18);
            this.btnAddSnmpEntry.Name = "btnAddSnmpEntry";
            this.btnAddSnmpEntry.Size = new System.Drawing.Size(60, 23);
            this.btnAddSnmpEntry.Text = "Add";
            this.btnAddSnmpEntry.UseVisualStyleBackColor = true;
            this.btnAddSnmpEntry.Click += new System.EventHandler(this.btnAddSnmpEntry_Click);
            // 
            // gbSnmp
            // 
            this.gbSnmp.AutoSize = true;
            this.gbSnmp.Controls.Add(this.label30);
            this.gbSnmp.Controls.Add(this.txtSnmpIpAddress);
            this.gbSnmp.Controls.Add(this.btnAddSnmpEntry);
            this.gbSnmp.Location = new System.Drawing.Point(682, 278);
            this.gbSnmp.Name = "gbSnmp";
            this.gbSnmp.Size = new System.Drawing.Size(330, 52);
            this.gbSnmp.TabStop = false;
            this.gbSnmp.Text = "SNMP Trap Targets";
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Controls.Add(this.gbSite);
            this.tabPage1.Controls.Add(this.gbMultisite);
            this.tabPage1.Controls.Add(this.gbNeighbors);
            this.tabPage1.Controls.Add(this.gbCalls);
            this.tabPage1.Controls.Add(this.gbOta);
            this.tabPage1.Controls.Add(this.gbAirtime);
            this.tabPage1.Controls.Add(this.gbSnmp);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1032, 602);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Site";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(6, 23);
            this.label31.Name = "label31";
            this.label31.Text = "LRRP Port:";
            // 
            // tbLrrpPort
            // 
            this.tbLrrpPort.Location = new System.Drawing.Point(200, 20);
            this.tbLrrpPort.Name = "tbLrrpPort";
            this.tbLrrpPort.Size = new System.Drawing.Size(120, 20);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(6, 49);
            this.label32.Name = "label32";
            this.label32.Text = "LRRP CSBK Tries:";
            // 
            // tbLrrpCsbkTries
            // 
            this.tbLrrpCsbkTries.Location = new System.Drawing.Point(200, 46);
            this.tbLrrpCsbkTries.Name = "tbLrrpCsbkTries";
            this.tbLrrpCsbkTries.Size = new System.Drawing.Size(120, 20);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(6, 75);
            this.label33.Name = "label33";
            this.label33.Text = "Text Port:";
            // 
            // tbTextPort
            // 
            this.tbTextPort.Location = new System.Drawing.Point(200, 72);
            this.tbTextPort.Name = "tbTextPort";
            this.tbTextPort.Size = new System.Drawing.Size(120, 20);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(6, 101);
            this.label34.Name = "label34";
            this.label34.Text = "Telemetry Port:";
            // 
            // tbTelemetryPort
            // 
            this.tbTelemetryPort.Location = new System.Drawing.Point(200, 98);
            this.tbTelemetryPort.Name = "tbTelemetryPort";
            this.tbTelemetryPort.Size = new System.Drawing.Size(120, 20);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(6, 127);
            this.label35.Name = "label35";
            this.label35.Text = "Raw Port:";
            // 
            // tbRawPort
            // 
            this.tbRawPort.Location = new System.Drawing.Point(200, 124);
            this.tbRawPort.Name = "tbRawPort";
            this.tbRawPort.Size = new System.Drawing.Size(120, 20);
            // 
            // gbOtaPorts
            // 
            this.gbOtaPorts.Controls.Add(this.label31);
            this.gbOtaPorts.Controls.Add(this.tbLrrpPort);
            this.gbOtaPorts.Controls.Add(this.label32);
            this.gbOtaPorts.Controls.Add(this.tbLrrpCsbkTries);
            this.gbOtaPorts.Controls.Add(this.label33);
            this.gbOtaPorts.Controls.Add(this.tbTextPort);
            this.gbOtaPorts.Controls.Add(this.label34);
            this.gbOtaPorts.Controls.Add(this.tbTelemetryPort);
            this.gbOtaPorts.Controls.Add(this.label35);
            this.gbOtaPorts.Controls.Add(this.tbRawPort);
            this.gbOtaPorts.Location = new System.Drawing.Point(6, 6);
            this.gbOtaPorts.Name = "gbOtaPorts";
            this.gbOtaPorts.Size = new System.Drawing.Size(330, 156);
            this.gbOtaPorts.TabStop = false;
            this.gbOtaPorts.Text = "Over The Air Service Ports";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(6, 23);
            this.label36.Name = "label36";
            this.label36.Text = "LRRP Listen Port:";
            // 
            // tbLrrpListenPort
            // 
            this.tbLrrpListenPort.Location = new System.Drawing.Point(200, 20);
            this.tbLrrpListenPort.Name = "tbLrrpListenPort";
            this.tbLrrpListenPort.Size = new System.Drawing.Size(120, 20);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(6, 49);
            this.label37.Name = "label37";
            this.label37.Text = "PN Listen Port:";
            // 
            // tbPnListenPort
            // 
            this.tbPnListenPort.Location = new System.Drawing.Point(200, 46);
            this.tbPnListenPort.Name = "tbPnListenPort";
            this.tbPnListenPort.Size = new System.Drawing.Size(120, 20);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(6, 75);
            this.label38.Name = "label38";
            this.label38.Text = "Text Listen Port:";
            // 
            // tbTextListenPort
            // 
            this.tbTextListenPort.Location = new System.Drawing.Point(200, 72);
            this.tbTextListenPort.Name = "tbTextListenPort";
            this.tbTextListenPort.Size = new System.Drawing.Size(120, 20);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(6, 101);
            this.label39.Name = "label39";
            this.label39.Text = "Telemetry Listen Port:";
            // 
            // tbTelemetryListenPort
            // 
            this.tbTelemetryListenPort.Location = new System.Drawing.Point(200, 98);
            this.tbTelemetryListenPort.Name = "tbTelemetryListenPort";
            this.tbTelemetryListenPort.Size = new System.Drawing.Size(120, 20);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(6, 127);
            this.label40.Name = "label40";
            this.label40.Text = "Raw Listen Port:";
            // 
            // tbRawListenPort
            // 
            this.tbRawListenPort.Location = new System.Drawing.Point(200, 124);
            this.tbRawListenPort.Name = "tbRawListenPort";
            this.tbRawListenPort.Size = new System.Drawing.Size(120, 20);
            // 
            // gbTeleport
            // 
            this.gbTeleport.Controls.Add(this.label36);
            this.gbTeleport.Controls.Add(this.tbLrrpListenPort);
            this.gbTeleport.Controls.Add(this.label37);
            this.gbTeleport.Controls.Add(this.tbPnListenPort);
            this.gbTeleport.Controls.Add(this.label38);
            this.gbTeleport.Controls.Add(this.tbTextListenPort);
            this.gbTeleport.Controls.Add(this.label39);
            this.gbTeleport.Controls.Add(this.tbTelemetryListenPort);
            this.gbTeleport.Controls.Add(this.label40);
            this.gbTeleport.Controls.Add(this.tbRawListenPort);
            this.gbTeleport.Location = new System.Drawing.Point(344, 6);
            this.gbTeleport.Name = "gbTeleport";
            this.gbTeleport.Size = new System.Drawing.Size(330, 156);
            this.gbTeleport.TabStop = false;
            this.gbTeleport.Text = "Teleport Listen Ports";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(6, 23);
            this.label42.Name = "label42";
            this.label42.Text = "Subscription Limit per Socket:";
            // 
            // tbSubscriptionLimitPerSocket
            // 
            this.tbSubscriptionLimitPerSocket.Location = new System.Drawing.Point(200, 20);
            this.tbSubscriptionLimitPerSocket.Name = "tbSubscriptionLimitPerSocket";
            this.tbSubscriptionLimitPerSocket.Size = new System.Drawing.Size(120, 20);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(6, 49);
            this.label43.Name = "label43";
            this.label43.Text = "Socket Limit:";
            // 
            // tbSocketLimit
            // 
            this.tbSocketLimit.Location = new System.Drawing.Point(200, 46);
            this.tbSocketLimit.Name = "tbSocketLimit";
            this.tbSocketLimit.Size = new System.Drawing.Size(120, 20);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(6, 75);
            this.label44.Name = "label44";
            this.label44.Text = "Send Delay (ms):";
            // 
            // tbSendDelayMS
            // 
            this.tbSendDelayMS.Location = new System.Drawing.Point(200, 72);
            this.tbSendDelayMS.Name = "tbSendDelayMS";
            this.tbSendDelayMS.Size = new System.Drawing.Size(120, 20);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(6, 101);
            this.label45.Name = "label45";
            this.label45.Text = "TMS Message Limit per SU:";
            // 
            // tbTmsMsgLimitPerSu
            // 
            this.tbTmsMsgLimitPerSu.Location = new System.Drawing.Point(200, 98);
            this.tbTmsMsgLimitPerSu.Name = "tbTmsMsgLimitPerSu";
            this.tbTmsMsgLimitPerSu.Size = new System.Drawing.Size(120, 20);
            // 
            // gbPn
            // 
            this.gbPn.Controls.Add(this.label42);
            this.gbPn.Controls.Add(this.tbSubscriptionLimitPerSocket);
            this.gbPn.Controls.Add(this.label43);
            this.gbPn.Controls.Add(this.tbSocketLimit);
            this.gbPn.Controls.Add(this.label44);
            this.gbPn.Controls.Add(this.tbSendDelayMS);
            this.gbPn.Controls.Add(this.label45);
            this.gbPn.Controls.Add(this.tbTmsMsgLimitPerSu);
            this.gbPn.Location = new System.Drawing.Point(682, 6);
            this.gbPn.Name = "gbPn";
            this.gbPn.Size = new System.Drawing.Size(330, 130);
            this.gbPn.TabStop = false;
            this.gbPn.Text = "Presence Notification";
            // 
            // cbLrrpFixedResp
            // 
            this.cbLrrpFixedResp.AutoSize = true;
            this.cbLrrpFixedResp.Location = new System.Drawing.Point(9, 20);
            this.cbLrrpFixedResp.Name = "cbLrrpFixedResp";
            this.cbLrrpFixedResp.Text = "Fixed Response Address";
            this.cbLrrpFixedResp.UseVisualStyleBackColor = true;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(6, 49);
            this.label46.Name = "label46";
            this.label46.Text = "Address:";
            // 
            // txtLrrpRespAddress
            // 
            this.txtLrrpRespAddress.Location = new System.Drawing.Point(200, 46);
            this.txtLrrpRespAddress.Name = "txtLrrpRespAddress";
            this.txtLrrpRespAddress.Size = new System.Drawing.Size(120, 20);
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(6, 75);
            this.label47.Name = "label47";
            this.label47.Text = "Port:";
            // 
            // txtLrrpRespPort
            // 
            this.txtLrrpRespPort.Location = new System.Drawing.Point(200, 72);
            this.txtLrrpRespPort.Name = "txtLrrpRespPort";
            this.txtLrrpRespPort.Size = new System.Drawing.Size(120, 20);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(6, 101);
            this.label48.Name = "label48";
            this.label48.Text = "Delay Before Send (ms):";
            // 
            // txtLrrpDelay
            // 
            this.txtLrrpDelay.Location = new System.Drawing.Point(200, 98);
            this.txtLrrpDelay.Name = "txtLrrpDelay";
            this.txtLrrpDelay.Size = new System.Drawing.Size(120, 20);
            // 
            // gbLrrp
            // 
            this.gbLrrp.Controls.Add(this.cbLrrpFixedResp);
            this.gbLrrp.Controls.Add(this.label46);
            this.gbLrrp.Controls.Add(this.txtLrrpRespAddress);
            this.gbLrrp.Controls.Add(this.label47);
            this.gbLrrp.Controls.Add(this.txtLrrpRespPort);
            this.gbLrrp.Controls.Add(this.label48);
            this.gbLrrp.Controls.Add(this.txtLrrpDelay);
            this.gbLrrp.Location = new System.Drawing.Point(682, 142);
            this.gbLrrp.Name = "gbLrrp";
            this.gbLrrp.Size = new System.Drawing.Size(330, 130);
            this.gbLrrp.TabStop = false;
            this.gbLrrp.Text = "LRRP Response";
            // 
            // cbTmsFixedResp
            // 
            this.cbTmsFixedResp.AutoSize = true;
            this.cbTmsFixedResp.Location = new System.Drawing.Point(9, 20);
            this.cbTmsFixedResp.Name = "cbTmsFixedResp";
            this.cbTmsFixedResp.Text = "Fixed Response Address";
            this.cbTmsFixedResp.UseVisualStyleBackColor = true;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(6, 49);
            this.label49.Name = "label49";
            this.label49.Text = "Address:";
            // 
            // txtTmsRespAddress
            // 
            this.txtTmsRespAddress.Location = new System.Drawing.Point(200, 46);
            this.txtTmsRespAddress.Name = "txtTmsRespAddress";
            this.txtTmsRespAddress.Size = new System.Drawing.Size(120, 20);
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(6, 75);
            this.label50.Name = "label50";
            this.label50.Text = "Port:";
            // 
            // txtTmsRespPort
            // 
            this.txtTmsRespPort.Location = new System.Drawing.Point(200, 72);
            this.txtTmsRespPort.Name = "txtTmsRespPort";
            this.txtTmsRespPort.Size = new System.Drawing.Size(120, 20);
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(6, 101);
            this.label51.Name = "label51";
            this.label51.Text = "Delay Before Send (ms):";
            // 
            // txtTmsDelay
            // 
            this.txtTmsDelay.Location = new System.Drawing.Point(200, 98);
            this.txtTmsDelay.Name = "txtTmsDelay";
            this.txtTmsDelay.Size = new System.Drawing.Size(120, 20);
            // 
            // gbTms
            // 
            this.gbTms.Controls.Add(this.cbTmsFixedResp);
            this.gbTms.Controls.Add(this.label49);
            this.gbTms.Controls.Add(this.txtTmsRespAddress);
            this.gbTms.Controls.Add(this.label50);
            this.gbTms.Controls.Add(this.txtTmsRespPort);
            this.gbTms.Controls.Add(this.label51);
            this.gbTms.Controls.Add(this.txtTmsDelay);
            this.gbTms.Location = new System.Drawing.Point(6, 168);
            this.gbTms.Name = "gbTms";
            this.gbTms.Size = new System.Drawing.Size(330, 130);
            this.gbTms.TabStop = false;
            this.gbTms.Text = "TMS Response";
            // 
            // cbNtpServer
            // 
            this.cbNtpServer.AutoSize = true;
            this.cbNtpServer.Location = new System.Drawing.Point(9, 20);
            this.cbNtpServer.Name = "cbNtpServer";
            this.cbNtpServer.Text = "NTP Server";
            this.cbNtpServer.UseVisualStyleBackColor = true;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(6, 49);
            this.label52.Name = "label52";
            this.label52.Text = "NTP Server Address:";
            // 
            // tbNtpServerAddress
            // 
            this.tbNtpServerAddress.Location = new System.Drawing.Point(200, 46);
            this.tbNtpServerAddress.Name = "tbNtpServerAddress";
            this.tbNtpServerAddress.Size = new System.Drawing.Size(120, 20);
            this.tbNtpServerAddress.Validating += new System.ComponentModel.CancelEventHandler(this.tbNtpServerAddress_Validating);
            // 
            // label102
            // 
            this.label102.AutoSize = true;
            this.label102.Location = new System.Drawing.Point(6, 75);
            this.label102.Name = "label102";
            this.label102.Text = "NTP Client Update Interval (ms):";
            // 
            // tbNtpClientUpdateIntervalMs
            // 
            this.tbNtpClientUpdateIntervalMs.Location = new System.Drawing.Point(200, 72);
            this.tbNtpClientUpdateIntervalMs.Name = "tbNtpClientUpdateIntervalMs";
            this.tbNtpClientUpdateIntervalMs.Size = new System.Drawing.Size(120, 20);
            this.tbNtpClientUpdateIntervalMs.Validating += new System.ComponentModel.CancelEventHandler(this.tbNtpClientUpdateIntervalMs_Validating);
            // 
            // gbNtp
            // 
            this.gbNtp.Controls.Add(this.cbNtpServer);
            this.gbNtp.Controls.Add(this.label52);
            this.gbNtp.Controls.Add(this.tbNtpServerAddress);
            this.gbNtp.Controls.Add(this.label102);
            this.gbNtp.Controls.Add(this.tbNtpClientUpdateIntervalMs);
            this.gbNtp.Location = new System.Drawing.Point(344, 168);
            this.gbNtp.Name = "gbNtp";
            this.gbNtp.Size = new System.Drawing.Size(330, 104);
            this.gbNtp.TabStop = false;
            this.gbNtp.Text = "NTP";
            // 
            // tabPage3
            // 
            this.tabPage3.AutoScroll = true;
            this.tabPage3.Controls.Add(this.gbOtaPorts);
            this.tabPage3.Controls.Add(this.gbTeleport);
            this.tabPage3.Controls.Add(this.gbPn);
            this.tabPage3.Controls.Add(this.gbLrrp);
            this.tabPage3.Controls.Add(this.gbTms);
            this.tabPage3.Controls.Add(this.gbNtp);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(1032, 602);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "Services";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(6, 23);
            this.label53.Name = "label53";
            this.label53.Text = "Neighbor Session Queue:";
            // 
            // tbNeighborSessionQ
            // 
            this.tbNeighborSessionQ.Location = new System.Drawing.Point(200, 20);
            this.tbNeighborSessionQ.Name = "tbNeighborSessionQ";
            this.tbNeighborSessionQ.Size = new System.Drawing.Size(120, 20);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(6, 49);
            this.label54.Name = "label54";
            this.label54.Text = "Radio Enable/Disable Queue:";
            // 
            // tbRadioEnDisQ
            // 
            this.tbRadioEnDisQ.Location = new System.Drawing.Point(200, 46);
            this.tbRadioEnDisQ.Name = "tbRadioEnDisQ";
            this.tbRadioEnDisQ.Size = new System.Drawing.Size(120, 20);
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(6, 75);
            this.label55.Name = "label55";
            this.label55.Text = "Call Alert Queue:";
            // 
            // tbCallAlertQ
            // 
            this.tbCallAlertQ.Location = new System.Drawing.Point(200, 72);
            this.tbCallAlertQ.Name = "tbCallAlertQ";
            this.tbCallAlertQ.Size = new System.Drawing.Size(120, 20);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(6, 101);
            this.label56.Name = "label56";
            this.label56.Text = "Group File Transfer Queue:";
            // 
            // tbGroupFileTransferQ
            // 
            this.tbGroupFileTransferQ.Location = new System.Drawing.Point(200, 98);
            this.tbGroupFileTransferQ.Name = "tbGroupFileTransferQ";
            this.tbGroupFileTransferQ.Size = new System.Drawing.Size(120, 20);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(6, 127);
            this.label57.Name = "label57";
            this.label57.Text = "Private Call Query Queue:";
            // 
            // tbPrivateCallQueryQ
            // 
            this.tbPrivateCallQueryQ.Location = new System.Drawing.Point(200, 124);
            this.tbPrivateCallQueryQ.Name = "tbPrivateCallQueryQ";
            this.tbPrivateCallQueryQ.Size = new System.Drawing.Size(120, 20);
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(6, 153);
            this.label58.Name = "label58";
            this.label58.Text = "Registration Queue:";
            // 
            // tbRegQ
            // 
            this.tbRegQ.Location = new System.Drawing.Point(200, 150);
            this.tbRegQ.Name = "tbRegQ";
            this.tbRegQ.Size = new System.Drawing.Size(120, 20);
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(6, 179);
            this.label59.Name = "label59";
            this.label59.Text = "SU Text Queue:";
            // 
            // tbSuTextQ
            // 
            this.tbSuTextQ.Location = new System.Drawing.Point(200, 176);
            this.tbSuTextQ.Name = "tbSuTextQ";
            this.tbSuTextQ.Size = new System.Drawing.Size(120, 20);
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(6, 205);
            this.label60.Name = "label60";
            this.label60.Text = "LRRP Queue:";
            // 
            // tbLrrpQ
            // 
            this.tbLrrpQ.Location = new System.Drawing.Point(200, 202);
            this.tbLrrpQ.Name = "tbLrrpQ";
            this.tbLrrpQ.Size = new System.Drawing.Size(120, 20);
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(6, 231);
            this.label61.Name = "label61";
            this.label61.Text = "Max Busy Queue Size:";
            // 
            // tbMaxBusyQSize
            // 
            this.tbMaxBusyQSize.Location = new System.Drawing.Point(200, 228);
            this.tbMaxBusyQSize.Name = "tbMaxBusyQSize";
            this.tbMaxBusyQSize.Size = new System.Drawing.Size(120, 20);
            // 
            // gbQueues
            // 
            this.gbQueues.Controls.Add(this.label53);
            this.gbQueues.Controls.Add(this.tbNeighborSessionQ);
            this.gbQueues.Controls.Add(this.label54);
            this.gbQueues.Controls.Add(this.tbRadioEnDisQ);
            this.gbQueues.Controls.Add(this.label55);
            this.gbQueues.Controls.Add(this.tbCallAlertQ);
            this.gbQueues.Controls.Add(this.label56);
            this.gbQueues.Controls.Add(this.tbGroupFileTransferQ);
            this.gbQueues.Controls.Add(this.label57);
            this.gbQueues.Controls.Add(this.tbPrivateCallQueryQ);
            this.gbQueues.Controls.Add(this.label58);
            this.gbQueues.Controls.Add(this.tbRegQ);
            this.gbQueues.Controls.Add(this.label59);
            this.gbQueues.Controls.Add(this.tbSuTextQ);
            this.gbQueues.Controls.Add(this.label60);
            this.gbQueues.Controls.Add(this.tbLrrpQ);
            this.gbQueues.Controls.Add(this.label61);
            this.gbQueues.Controls.Add(this.tbMaxBusyQSize);
            this.gbQueues.Location = new System.Drawing.Point(6, 6);
            this.gbQueues.Name = "gbQueues";
            this.gbQueues.Size = new System.Drawing.Size(330, 260);
            this.gbQueues.TabStop = false;
            this.gbQueues.Text = "Queues";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(6, 23);
            this.label62.Name = "label62";
            this.label62.Text = "Max SU Entries:";
            // 
            // txtMaxSuEntries
            // 
            this.txtMaxSuEntries.Location = new System.Drawing.Point(200, 20);
            this.txtMaxSuEntries.Name = "txtMaxSuEntries";
            this.txtMaxSuEntries.Size = new System.Drawing.Size(120, 20);
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(6, 49);
            this.label63.Name = "label63";
            this.label63.Text = "Max Group Entries:";
            // 
            // txtMaxGroupEntries
            // 
            this.txtMaxGroupEntries.Location = new System.Drawing.Point(200, 46);
            this.txtMaxGroupEntries.Name = "txtMaxGroupEntries";
            this.txtMaxGroupEntries.Size = new System.Drawing.Size(120, 20);
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(6, 75);
            this.label64.Name = "label64";
            this.label64.Text = "Max Sites:";
            // 
            // txtMaxSites
            // 
            this.txtMaxSites.Location = new System.Drawing.Point(200, 72);
            this.txtMaxSites.Name = "txtMaxSites";
            this.txtMaxSites.Size = new System.Drawing.Size(120, 20);
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(6, 101);
            this.label65.Name = "label65";
            this.label65.Text = "Registration Responses:";
            // 
            // txtNoRegResponses
            // 
            this.txtNoRegResponses.Location = new System.Drawing.Point(200, 98);
            this.txtNoRegResponses.Name = "txtNoRegResponses";
            this.txtNoRegResponses.Size = new System.Drawing.Size(120, 20);
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(6, 127);
            this.label66.Name = "label66";
            this.label66.Text = "Allowed Data Sessions:";
            // 
            // txtNoAllowedDataSes
            // 
            this.txtNoAllowedDataSes.Location = new System.Drawing.Point(200, 124);
            this.txtNoAllowedDataSes.Name = "txtNoAllowedDataSes";
            this.txtNoAllowedDataSes.Size = new System.Drawing.Size(120, 20);
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(6, 153);
            this.label67.Name = "label67";
            this.label67.Text = "Allowed Voice Sessions:";
            // 
            // txtNumVoiceInbDataSess
            // 
            this.txtNumVoiceInbDataSess.Location = new System.Drawing.Point(200, 150);
            this.txtNumVoiceInbDataSess.Name = "txtNumVoiceInbDataSess";
            this.txtNumVoiceInbDataSess.Size = new System.Drawing.Size(120, 20);
            this.txtNumVoiceInbDataSess.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumVoiceInbDataSess_Validating);
            // 
            // gbLimits
            // 
            this.gbLimits.Controls.Add(this.label62);
            this.gbLimits.Controls.Add(this.txtMaxSuEntries);
            this.gbLimits.Controls.Add(this.label63);
            this.gbLimits.Controls.Add(this.txtMaxGroupEntries);
            this.gbLimits.Controls.Add(this.label64);
            this.gbLimits.Controls.Add(this.txtMaxSites);
            this.gbLimits.Controls.Add(this.label65);
            this.gbLimits.Controls.Add(this.txtNoRegResponses);
            this.gbLimits.Controls.Add(this.label66);
            this.gbLimits.Controls.Add(this.txtNoAllowedDataSes);
            this.gbLimits.Controls.Add(this.label67);
            this.gbLimits.Controls.Add(this.txtNumVoiceInbDataSess);
            this.gbLimits.Location = new System.Drawing.Point(344, 6);
            this.gbLimits.Name = "gbLimits";
            this.gbLimits.Size = new System.Drawing.Size(330, 182);
            this.gbLimits.TabStop = false;
            this.gbLimits.Text = "Limits";
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(6, 23);
            this.label68.Name = "label68";
            this.label68.Text = "Arbitration Time (ms):";
            // 
            // tbAdvArbTime
            // 
            this.tbAdvArbTime.Location = new System.Drawing.Point(200, 20);
            this.tbAdvArbTime.Name = "tbAdvArbTime";
            this.tbAdvArbTime.Size = new System.Drawing.Size(120, 20);
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(6, 49);
            this.label69.Name = "label69";
            this.label69.Text = "SU Inactivity Time (ms):";
            // 
            // txtSuInactivityTimeOverride
            // 
            this.txtSuInactivityTimeOverride.Location = new System.Drawing.Point(200, 46);
            this.txtSuInactivityTimeOverride.Name = "txtSuInactivityTimeOverride";
            this.txtSuInactivityTimeOverride.Size = new System.Drawing.Size(120, 20);
            // 
            // gbOverrides
            // 
            this.gbOverrides.Controls.Add(this.label68);
            this.gbOverrides.Controls.Add(this.tbAdvArbTime);
            this.gbOverrides.Controls.Add(this.label69);
            this.gbOverrides.Controls.Add(this.txtSuInactivityTimeOverride);
            this.gbOverrides.Location = new System.Drawing.Point(682, 6);
            this.gbOverrides.Name = "gbOverrides";
            this.gbOverrides.Size = new System.Drawing.Size(330, 78);
            this.gbOverrides.TabStop = false;
            this.gbOverrides.Text = "Overrides";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(6, 23);
            this.label70.Name = "label70";
            this.label70.Text = "Attention Threshold 0:";
            // 
            // txtAttThZero
            // 
            this.txtAttThZero.Location = new System.Drawing.Point(200, 20);
            this.txtAttThZero.Name = "txtAttThZero";
            this.txtAttThZero.Size = new System.Drawing.Size(120, 20);
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(6, 49);
            this.label73.Name = "label73";
            this.label73.Text = "Attention Threshold 1:";
            // 
            // txtAttThOne
            // 
            this.txtAttThOne.Location = new System.Drawing.Point(200, 46);
            this.txtAttThOne.Name = "txtAttThOne";
            this.txtAttThOne.Size = new System.Drawing.Size(120, 20);
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(6, 75);
            this.label74.Name = "label74";
            this.label74.Text = "Attention Threshold 2:";
            // 
            // txtAttThTwo
            // 
            this.txtAttThTwo.Location = new System.Drawing.Point(200, 72);
            this.txtAttThTwo.Name = "txtAttThTwo";
            this.txtAttThTwo.Size = new System.Drawing.Size(120, 20);
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(6, 101);
            this.label75.Name = "label75";
            this.label75.Text = "Attention Sample (ms):";
            // 
            // txtAttSampleMs
            // 
            this.txtAttSampleMs.Location = new System.Drawing.Point(200, 98);
            this.txtAttSampleMs.Name = "txtAttSampleMs";
            this.txtAttSampleMs.Size = new System.Drawing.Size(120, 20);
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(6, 127);
            this.label76.Name = "label76";
            this.label76.Text = "XNL Timeout (ms):";
            // 
            // txtXnlTimeout
            // 
            this.txtXnlTimeout.Location = new System.Drawing.Point(200, 124);
            this.txtXnlTimeout.Name = "txtXnlTimeout";
            this.txtXnlTimeout.Size = new System.Drawing.Size(120, 20);
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(6, 153);
            this.label77.Name = "label77";
            this.label77.Text = "XNL Retries:";
            // 
            // txtXnlRetires
            // 
            this.txtXnlRetires.Location = new System.Drawing.Point(200, 150);
            this.txtXnlRetires.Name = "txtXnlRetires";
            this.txtXnlRetires.Size = new System.Drawing.Size(120, 20);
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(6, 179);
            this.label78.Name = "label78";
            this.label78.Text = "Data Scheduler Interval (ms):";
            // 
            // txtDataSchedulerInteravl
            // 
            this.txtDataSchedulerInteravl.Location = new System.Drawing.Point(200, 176);
            this.txtDataSchedulerInteravl.Name = "txtDataSchedulerInteravl";
            this.txtDataSchedulerInteravl.Size = new System.Drawing.Size(120, 20);
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(6, 205);
            this.label79.Name = "label79";
            this.label79.Text = "Data Scheduler Startup Delay (s):";
            // 
            // txtDsStartupDelay
            // 
            this.txtDsStartupDelay.Location = new System.Drawing.Point(200, 202);
            this.txtDsStartupDelay.Name = "txtDsStartupDelay";
            this.txtDsStartupDelay.Size = new System.Drawing.Size(120, 20);
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(6, 231);
            this.label80.Name = "label80";
            this.label80.Text = "Max Resource Age (s):";
            // 
            // txtMaxResourceAge
            // 
            this.txtMaxResourceAge.Location = new System.Drawing.Point(200, 228);
            this.txtMaxResourceAge.Name = "txtMaxResourceAge";
            this.txtMaxResourceAge.Size = new System.Drawing.Size(120, 20);
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(6, 257);
            this.label81.Name = "label81";
            this.label81.Text = "Resource Age Sample (ms):";
            // 
            // txtResourceAgeSampleMs
            // 
            this.txtResourceAgeSampleMs.Location = new System.Drawing.Point(200, 254);
            this.txtResourceAgeSampleMs.Name = "txtResourceAgeSampleMs";
            this.txtResourceAgeSampleMs.Size = new System.Drawing.Size(120, 20);
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(6, 283);
            this.label82.Name = "label82";
            this.label82.Text = "Session Watchdog (ms):";
            // 
            // txtSesWatchdogMs
            // 
            this.txtSesWatchdogMs.Location = new System.Drawing.Point(200, 280);
            this.txtSesWatchdogMs.Name = "txtSesWatchdogMs";
            this.txtSesWatchdogMs.Size = new System.Drawing.Size(120, 20);
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(6, 309);
            this.label83.Name = "label83";
            this.label83.Text = "SU Inactivity Interval (ms):";
            // 
            // txtCircIntervalMs
            // 
            this.txtCircIntervalMs.Location = new System.Drawing.Point(200, 306);
            this.txtCircIntervalMs.Name = "txtCircIntervalMs";
            this.txtCircIntervalMs.Size = new System.Drawing.Size(120, 20);
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(6, 335);
            this.label84.Name = "label84";
            this.label84.Text = "Reboot Delay (ms):";
            // 
            // tbRebootDelayMs
            // 
            this.tbRebootDelayMs.Location = new System.Drawing.Point(200, 332);
            this.tbRebootDelayMs.Name = "tbRebootDelayMs";
            this.tbRebootDelayMs.Size = new System.Drawing.Size(120, 20);
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(6, 361);
            this.label85.Name = "label85";
            this.label85.Text = "Site to Site Read Timeout (ms):";
            // 
            // tbNetFacSite2SiteReadTimeoutMs
            // 
            this.tbNetFacSite2SiteReadTimeoutMs.Location = new System.Drawing.Point(200, 358);
            this.tbNetFacSite2SiteReadTimeoutMs.Name = "tbNetFacSite2SiteReadTimeoutMs";
            this.tbNetFacSite2SiteReadTimeoutMs.Size = new System.Drawing.Size(120, 20);
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(6, 387);
            this.label86.Name = "label86";
            this.label86.Text = "Site to NM Read Timeout (ms):";
            // 
            // tbNetFacSite2NmReadTimeoutMs
            // 
            this.tbNetFacSite2NmReadTimeoutMs.Location = new System.Drawing.Point(200, 384);
            this.tbNetFacSite2NmReadTimeoutMs.Name = "tbNetFacSite2NmReadTimeoutMs";
            this.tbNetFacSite2NmReadTimeoutMs.Size = new System.Drawing.Size(120, 20);
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Location = new System.Drawing.Point(6, 413);
            this.label87.Name = "label87";
            this.label87.Text = "Site to Site Message Timeout (ms):";
            // 
            // tbNetMsgSite2SiteTimeout
            // 
            this.tbNetMsgSite2SiteTimeout.Location = new System.Drawing.Point(200, 410);
            this.tbNetMsgSite2SiteTimeout.Name = "tbNetMsgSite2SiteTimeout";
            this.tbNetMsgSite2SiteTimeout.Size = new System.Drawing.Size(120, 20);
            // 
            // gbTiming
            // 
            this.gbTiming.Controls.Add(this.label70);
            this.gbTiming.Controls.Add(this.txtAttThZero);
            this.gbTiming.Controls.Add(this.label73);
            this.gbTiming.Controls.Add(this.txtAttThOne);
            this.gbTiming.Controls.Add(this.label74);
            this.gbTiming.Controls.Add(this.txtAttThTwo);
            this.gbTiming.Controls.Add(this.label75);
            this.gbTiming.Controls.Add(this.txtAttSampleMs);
            this.gbTiming.Controls.Add(this.label76);
            this.gbTiming.Controls.Add(this.txtXnlTimeout);
            this.gbTiming.Controls.Add(this.label77);
            this.gbTiming.Controls.Add(this.txtXnlRetires);
            this.gbTiming.Controls.Add(this.label78);
            this.gbTiming.Controls.Add(this.txtDataSchedulerInteravl);
            this.gbTiming.Controls.Add(this.label79);
            this.gbTiming.Controls.Add(this.txtDsStartupDelay);
            this.gbTiming.Controls.Add(this.label80);
            this.gbTiming.Controls.Add(this.txtMaxResourceAge);
            this.gbTiming.Controls.Add(this.label81);
            this.gbTiming.Controls.Add(this.txtResourceAgeSampleMs);
            this.gbTiming.Controls.Add(this.label82);
            this.gbTiming.Controls.Add(this.txtSesWatchdogMs);
            this.gbTiming.Controls.Add(this.label83);
            this.gbTiming.Controls.Add(this.txtCircIntervalMs);
            this.gbTiming.Controls.Add(this.label84);
            this.gbTiming.Controls.Add(this.tbRebootDelayMs);
            this.gbTiming.Controls.Add(this.label85);
            this.gbTiming.Controls.Add(this.tbNetFacSite2SiteReadTimeoutMs);
            this.gbTiming.Controls.Add(this.label86);
            this.gbTiming.Controls.Add(this.tbNetFacSite2NmReadTimeoutMs);
            this.gbTiming.Controls.Add(this.label87);
            this.gbTiming.Controls.Add(this.tbNetMsgSite2SiteTimeout);
            this.gbTiming.Location = new System.Drawing.Point(682, 90);
            this.gbTiming.Name = "gbTiming";
            this.gbTiming.Size = new System.Drawing.Size(330, 442);
            this.gbTiming.TabStop = false;
            this.gbTiming.Text = "Timing";
            // 
            // cbRepeatersOn
            // 
            this.cbRepeatersOn.AutoSize = true;
            this.cbRepeatersOn.Location = new System.Drawing.Point(9, 20);
            this.cbRepeatersOn.Name = "cbRepeatersOn";
            this.cbRepeatersOn.Text = "Repeaters On";
            this.cbRepeatersOn.UseVisualStyleBackColor = true;
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(6, 49);
            this.label88.Name = "label88";
            this.label88.Text = "Repeater 1:";
            // 
            // tbRepeater1
            // 
            this.tbRepeater1.Location = new System.Drawing.Point(200, 46);
            this.tbRepeater1.Name = "tbRepeater1";
            this.tbRepeater1.Size = new System.Drawing.Size(58, 20);
            // 
            // tbRepeaterInterval1
            // 
            this.tbRepeaterInterval1.Location = new System.Drawing.Point(262, 46);
            this.tbRepeaterInterval1.Name = "tbRepeaterInterval1";
            this.tbRepeaterInterval1.Size = new System.Drawing.Size(58, 20);
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(6, 75);
            this.label89.Name = "label89";
            this.label89.Text = "Repeater 2:";
            // 
            // tbRepeater2
            // 
            this.tbRepeater2.Location = new System.Drawing.Point(200, 72);
            this.tbRepeater2.Name = "tbRepeater2";
            this.tbRepeater2.Size = new System.Drawing.Size(58, 20);
            // 
            // tbRepeaterInterval2
            // 
            this.tbRepeaterInterval2.Location = new System.Drawing.Point(262, 72);
            this.tbRepeaterInterval2.Name = "tbRepeaterInterval2";
            this.tbRepeaterInterval2.Size = new System.Drawing.Size(58, 20);
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Location = new System.Drawing.Point(6, 101);
            this.label90.Name = "label90";
            this.label90.Text = "Repeater 3:";
            // 
            // tbRepeater3
            // 
            this.tbRepeater3.Location = new System.Drawing.Point(200, 98);
            this.tbRepeater3.Name = "tbRepeater3";
            this.tbRepeater3.Size = new System.Drawing.Size(58, 20);
            // 
            // tbRepeaterInterval3
            // 
            this.tbRepeaterInterval3.Location = new System.Drawing.Point(262, 98);
            this.tbRepeaterInterval3.Name = "tbRepeaterInterval3";
            this.tbRepeaterInterval3.Size = new System.Drawing.Size(58, 20);
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(6, 127);
            this.label91.Name = "label91";
            this.label91.Text = "Repeater 4:";
            // 
            // tbRepeater4
            // 
            this.tbRepeater4.Location = new System.Drawing.Point(200, 124);
            this.tbRepeater4.Name = "tbRepeater4";
            this.tbRepeater4.Size = new System.Drawing.Size(58, 20);
            // 
            // tbRepeaterInterval4
            // 
            this.tbRepeaterInterval4.Location = new System.Drawing.Point(262, 124);
            this.tbRepeaterInterval4.Name = "tbRepeaterInterval4";
            this.tbRepeaterInterval4.Size = new System.Drawing.Size(58, 20);
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(6, 153);
            this.label92.Name = "label92";
            this.label92.Text = "Repeater 5:";
            // 
            // tbRepeater5
            // 
            this.tbRepeater5.Location = new System.Drawing.Point(200, 150);
            this.tbRepeater5.Name = "tbRepeater5";
            this.tbRepeater5.Size = new System.Drawing.Size(58, 20);
            // 
            // tbRepeaterInterval5
            // 
            this.tbRepeaterInterval5.Location = new System.Drawing.Point(262, 150);
            this.tbRepeaterInterval5.Name = "tbRepeaterInterval5";
            this.tbRepeaterInterval5.Size = new System.Drawing.Size(58, 20);
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(6, 179);
            this.label93.Name = "label93";
            this.label93.Text = "Repeater 6:";
            // 
            // tbRepeater6
            // 
            this.tbRepeater6.Location = new System.Drawing.Point(200, 176);
            this.tbRepeater6.Name = "tbRepeater6";
            this.tbRepeater6.Size = new System.Drawing.Size(58, 20);
            // 
            // tbRepeaterInterval6
            // 
            this.tbRepeaterInterval6.Location = new System.Drawing.Point(262, 176);
            this.tbRepeaterInterval6.Name = "tbRepeaterInterval6";
            this.tbRepeaterInterval6.Size = new System.Drawing.Size(58, 20);
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.Location = new System.Drawing.Point(6, 205);
            this.label94.Name = "label94";
            this.label94.Text = "Repeater 7:";
            // 
            // tbRepeater7
            // 
            this.tbRepeater7.Location = new System.Drawing.Point(200, 202);
            this.tbRepeater7.Name = "tbRepeater7";
            this.tbRepeater7.Size = new System.Drawing.Size(58, 20);
            // 
            // tbRepeaterInterval7
            // 
            this.tbRepeaterInterval7.Location = new System.Drawing.Point(262, 202);
            this.tbRepeaterInterval7.Name = "tbRepeaterInterval7";
            this.tbRepeaterInterval7.Size = new System.Drawing.Size(58, 20);
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(6, 231);
            this.label95.Name = "label95";
            this.label95.Text = "Repeater 8:";
            // 
            // tbRepeater8
            // 
            this.tbRepeater8.Location = new System.Drawing.Point(200, 228);
            this.tbRepeater8.Name = "tbRepeater8";
            this.tbRepeater8.Size = new System.Drawing.Size(58, 20);
            // 
            // tbRepeaterInterval8
            // 
            this.tbRepeaterInterval8.Location = new System.Drawing.Point(262, 228);
            this.tbRepeaterInterval8.Name = "tbRepeaterInterval8";
            this.tbRepeaterInterval8.Size = new System.Drawing.Size(58, 20);
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(6, 257);
            this.label96.Name = "label96";
            this.label96.Text = "Repeater 9:";
            // 
            // tbRepeater9
            // 
            this.tbRepeater9.Location = new System.Drawing.Point(200, 254);
            this.tbRepeater9.Name = "tbRepeater9";
            this.tbRepeater9.Size = new System.Drawing.Size(58, 20);
            // 
            // tbRepeaterInterval9
            // 
            this.tbRepeaterInterval9.Location = new System.Drawing.Point(262, 254);
            this.tbRepeaterInterval9.Name = "tbRepeaterInterval9";
            this.tbRepeaterInterval9.Size = new System.Drawing.Size(58, 20);
            // 
            // label97
            // 
            this.label97.AutoSize = true;
            this.label97.Location = new System.Drawing.Point(6, 283);
            this.label97.Name = "label97";
            this.label97.Text = "Repeater 10:";
            // 
            // tbRepeater10
            // 
            this.tbRepeater10.Location = new System.Drawing.Point(200, 280);
            this.tbRepeater10.Name = "tbRepeater10";
            this.tbRepeater10.Size = new System.Drawing.Size(58, 20);
            // 
            // tbRepeaterInterval10
            // 
            this.tbRepeaterInterval10.Location = new System.Drawing.Point(262, 280);
            this.tbRepeaterInterval10.Name = "tbRepeaterInterval10";
            this.tbRepeaterInterval10.Size = new System.Drawing.Size(58, 20);
            // 
            // label98
            // 
            this.label98.AutoSize = true;
            this.label98.Location = new System.Drawing.Point(6, 309);
            this.label98.Name = "label98";
            this.label98.Text = "Repeater 11:";
            // 
            // tbRepeater11
            // 
            this.tbRepeater11.Location = new System.Drawing.Point(200, 306);
            this.tbRepeater11.Name = "tbRepeater11";
            this.tbRepeater11.Size = new System.Drawing.Size(58, 20);
            // 
            // tbRepeaterInterval11
            // 
            this.tbRepeaterInterval11.Location = new System.Drawing.Point(262, 306);
            this.tbRepeaterInterval11.Name = "tbRepeaterInterval11";
            this.tbRepeaterInterval11.Size = new System.Drawing.Size(58, 20);
            // 
            // label99
            // 
            this.label99.AutoSize = true;
            this.label99.Location = new System.Drawing.Point(6, 335);
            this.label99.Name = "label99";
            this.label99.Text = "Repeater 12:";
            // 
            // tbRepeater12
            // 
            this.tbRepeater12.Location = new System.Drawing.Point(200, 332);
            this.tbRepeater12.Name = "tbRepeater12";
            this.tbRepeater12.Size = new System.Drawing.Size(58, 20);
            // 
            // tbRepeaterInterval12
            // 
            this.tbRepeaterInterval12.Location = new System.Drawing.Point(262, 332);
            this.tbRepeaterInterval12.Name = "tbRepeaterInterval12";
            this.tbRepeaterInterval12.Size = new System.Drawing.Size(58, 20);
            // 
            // label100
            // 
            this.label100.AutoSize = true;
            this.label100.Location = new System.Drawing.Point(6, 361);
            this.label100.Name = "label100";
            this.label100.Text = "Repeater 13:";
            // 
            // tbRepeater13
            // 
            this.tbRepeater13.Location = new System.Drawing.Point(200, 358);
            this.tbRepeater13.Name = "tbRepeater13";
            this.tbRepeater13.Size = new System.Drawing.Size(58, 20);
            // 
            // tbRepeaterInterval13
            // 
            this.tbRepeaterInterval13.Location = new System.Drawing.Point(262, 358);
            this.tbRepeaterInterval13.Name = "tbRepeaterInterval13";
            this.tbRepeaterInterval13.Size = new System.Drawing.Size(58, 20);
            // 
            // label101
            // 
            this.label101.AutoSize = true;
            this.label101.Location = new System.Drawing.Point(6, 387);
            this.label101.Name = "label101";
            this.label101.Text = "Repeater 14:";
            // 
            // tbRepeater14
            // 
            this.tbRepeater14.Location = new System.Drawing.Point(200, 384);
            this.tbRepeater14.Name = "tbRepeater14";
            this.tbRepeater14.Size = new System.Drawing.Size(58, 20);
            // 
            // tbRepeaterInterval14
            // 
            this.tbRepeaterInterval14.Location = new System.Drawing.Point(262, 384);
            this.tbRepeaterInterval14.Name = "tbRepeaterInterval14";
            this.tbRepeaterInterval14.Size = new System.Drawing.Size(58, 20);
            // 
            // label103
            // 
            this.label103.AutoSize = true;
            this.label103.Location = new System.Drawing.Point(6, 413);
            this.label103.Name = "label103";
            this.label103.Text = "Repeater 15:";
            // 
            // tbRepeater15
            // 
            this.tbRepeater15.Location = new System.Drawing.Point(200, 410);
            this.tbRepeater15.Name = "tbRepeater15";
            this.tbRepeater15.Size = new System.Drawing.Size(58, 20);
            // 
            // tbRepeaterInterval15
            // 
            this.tbRepeaterInterval15.Location = new System.Drawing.Point(262, 410);
            this.tbRepeaterInterval15.Name = "tbRepeaterInterval15";
            this.tbRepeaterInterval15.Size = new System.Drawing.Size(58, 20);
            // 
            // gbBsi
            // 
            this.gbBsi.Controls.Add(this.cbRepeatersOn);
            this.gbBsi.Controls.Add(this.label88);
            this.gbBsi.Controls.Add(this.tbRepeater1);
            this.gbBsi.Controls.Add(this.tbRepeaterInterval1);
            this.gbBsi.Controls.Add(this.label89);
            this.gbBsi.Controls.Add(this.tbRepeater2);
            this.gbBsi.Controls.Add(this.tbRepeaterInterval2);
            this.gbBsi.Controls.Add(this.label90);
            this.gbBsi.Controls.Add(this.tbRepeater3);
            this.gbBsi.Controls.Add(this.tbRepeaterInterval3);
            this.gbBsi.Controls.Add(this.label91);
            this.gbBsi.Controls.Add(this.tbRepeater4);
            this.gbBsi.Controls.Add(this.tbRepeaterInterval4);
            this.gbBsi.Controls.Add(this.label92);
            this.gbBsi.Controls.Add(this.tbRepeater5);
            this.gbBsi.Controls.Add(this.tbRepeaterInterval5);
            this.gbBsi.Controls.Add(this.label93);
            this.gbBsi.Controls.Add(this.tbRepeater6);
            this.gbBsi.Controls.Add(this.tbRepeaterInterval6);
            this.gbBsi.Controls.Add(this.label94);
            this.gbBsi.Controls.Add(this.tbRepeater7);
            this.gbBsi.Controls.Add(this.tbRepeaterInterval7);
            this.gbBsi.Controls.Add(this.label95);
            this.gbBsi.Controls.Add(this.tbRepeater8);
            this.gbBsi.Controls.Add(this.tbRepeaterInterval8);
            this.gbBsi.Controls.Add(this.label96);
            this.gbBsi.Controls.Add(this.tbRepeater9);
            this.gbBsi.Controls.Add(this.tbRepeaterInterval9);
            this.gbBsi.Controls.Add(this.label97);
            this.gbBsi.Controls.Add(this.tbRepeater10);
            this.gbBsi.Controls.Add(this.tbRepeaterInterval10);
            this.gbBsi.Controls.Add(this.label98);
            this.gbBsi.Controls.Add(this.tbRepeater11);
            this.gbBsi.Controls.Add(this.tbRepeaterInterval11);
            this.gbBsi.Controls.Add(this.label99);
            this.gbBsi.Controls.Add(this.tbRepeater12);
            this.gbBsi.Controls.Add(this.tbRepeaterInterval12);
            this.gbBsi.Controls.Add(this.label100);
            this.gbBsi.Controls.Add(this.tbRepeater13);
            this.gbBsi.Controls.Add(this.tbRepeaterInterval13);
            this.gbBsi.Controls.Add(this.label101);
            this.gbBsi.Controls.Add(this.tbRepeater14);
            this.gbBsi.Controls.Add(this.tbRepeaterInterval14);
            this.gbBsi.Controls.Add(this.label103);
            this.gbBsi.Controls.Add(this.tbRepeater15);
            this.gbBsi.Controls.Add(this.tbRepeaterInterval15);
            this.gbBsi.Location = new System.Drawing.Point(344, 194);
            this.gbBsi.Name = "gbBsi";
            this.gbBsi.Size = new System.Drawing.Size(330, 442);
            this.gbBsi.TabStop = false;
            this.gbBsi.Text = "BSI Schedule";
            // 
            // pnlFqwt
            // 
            this.pnlFqwt.AutoScroll = true;
            this.pnlFqwt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFqwt.Name = "pnlFqwt";
            // 
            // gbFqwt
            // 
            this.gbFqwt.Controls.Add(this.pnlFqwt);
            this.gbFqwt.Location = new System.Drawing.Point(6, 642);
            this.gbFqwt.Name = "gbFqwt";
            this.gbFqwt.Size = new System.Drawing.Size(668, 330);
            this.gbFqwt.TabStop = false;
            this.gbFqwt.Text = "Queue Weights";
            // 
            // tabPage2
            // 
            this.tabPage2.AutoScroll = true;
            this.tabPage2.Controls.Add(this.gbQueues);
            this.tabPage2.Controls.Add(this.gbLimits);
            this.tabPage2.Controls.Add(this.gbOverrides);
            this.tabPage2.Controls.Add(this.gbTiming);
            this.tabPage2.Controls.Add(this.gbBsi);
            this.tabPage2.Controls.Add(this.gbFqwt);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1032, 602);
            this.tabPage2.TabIndex = 2;
            this.tabPage2.Text = "Advanced";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // ConfigTabs
            // 
            this.ConfigTabs.Controls.Add(this.tabPage1);
            this.ConfigTabs.Controls.Add(this.tabPage3);
            this.ConfigTabs.Controls.Add(this.tabPage2);
            this.ConfigTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConfigTabs.Location = new System.Drawing.Point(0, 0);
            this.ConfigTabs.Name = "ConfigTabs";
            this.ConfigTabs.SelectedIndex = 0;
            this.ConfigTabs.Size = new System.Drawing.Size(1040, 628);
            this.ConfigTabs.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 628);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(1040, 40);
            this.pnlButtons.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(872, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(953, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // siteConfigErr
            // 
            this.siteConfigErr.ContainerControl = this;
            // 
            // MelderiaConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1040, 668);
            this.Controls.Add(this.ConfigTabs);
            this.Controls.Add(this.pnlButtons);
            this.Name = "MelderiaConfigForm";
            this.Text = "Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MelderiaConfigForm_FormClosing);
            this.Load += new System.EventHandler(this.MelderiaConfigForm_Load);
            this.Shown += new System.EventHandler(this.MelderiaConfig_Shown);
            this.ConfigTabs.ResumeLayout(false);
            this.gbSite.ResumeLayout(false);
            this.gbMultisite.ResumeLayout(false);
            this.gbNeighbors.ResumeLayout(false);
            this.gbCalls.ResumeLayout(false);
            this.gbOta.ResumeLayout(false);
            this.gbAirtime.ResumeLayout(false);
            this.gbSnmp.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.gbOtaPorts.ResumeLayout(false);
            this.gbTeleport.ResumeLayout(false);
            this.gbPn.ResumeLayout(false);
            this.gbLrrp.ResumeLayout(false);
            this.gbTms.ResumeLayout(false);
            this.gbNtp.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.gbQueues.ResumeLayout(false);
            this.gbLimits.ResumeLayout(false);
            this.gbOverrides.ResumeLayout(false);
            this.gbTiming.ResumeLayout(false);
            this.gbBsi.ResumeLayout(false);
            this.gbFqwt.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.siteConfigErr)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl ConfigTabs;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox gbSite;
        private System.Windows.Forms.GroupBox gbMultisite;
        private System.Windows.Forms.GroupBox gbNeighbors;
        private System.Windows.Forms.GroupBox gbCalls;
        private System.Windows.Forms.GroupBox gbOta;
        private System.Windows.Forms.GroupBox gbAirtime;
        private System.Windows.Forms.GroupBox gbSnmp;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox gbOtaPorts;
        private System.Windows.Forms.GroupBox gbTeleport;
        private System.Windows.Forms.GroupBox gbPn;
        private System.Windows.Forms.GroupBox gbLrrp;
        private System.Windows.Forms.GroupBox gbTms;
        private System.Windows.Forms.GroupBox gbNtp;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox gbQueues;
        private System.Windows.Forms.GroupBox gbLimits;
        private System.Windows.Forms.GroupBox gbOverrides;
        private System.Windows.Forms.GroupBox gbTiming;
        private System.Windows.Forms.GroupBox gbBsi;
        private System.Windows.Forms.GroupBox gbFqwt;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtLocalSiteId;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtLocalNetId;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.TextBox txtTcpControlPort;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtCCPeerId;
        private System.Windows.Forms.RadioButton rbSingleSite;
        private System.Windows.Forms.RadioButton rbMultiSite;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtArbTime;
        private System.Windows.Forms.CheckBox chkIsArbitrating;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtMultisiteUdpStartPort;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtUdpSocketCount;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtMultisitePingInterval;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtP2pListenPort;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtClientUdpStartPort;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtRdacListenPort;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtNeighborSite1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtNeighborSite2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtNeighborSite3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtNeighborSite4;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.TextBox txtNeighborSite5;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtMaxNeighborSites;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtMaxNeighborSitesDisplayed;
        private System.Windows.Forms.Label lblGroupCallInactivityTimer;
        private System.Windows.Forms.TextBox txtGroupCallTimer;
        private System.Windows.Forms.Label lblPrivateCallInactivityTimer;
        private System.Windows.Forms.TextBox txtPrivateCallTimer;
        private System.Windows.Forms.Label lblEmergencyCallTimer;
        private System.Windows.Forms.TextBox txtEmergencyCallTimer;
        private System.Windows.Forms.Label lblQueueCallTimeout;
        private System.Windows.Forms.TextBox txtQueueCallTimeout;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtCallEndHangTime;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtCsbkCallRetry;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtCsbkCallRetryInterval;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtOtaNetByte;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtOtaGNetByte;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtOtaMtuBytes;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtOtaFragment;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtDmr2Id;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtAllCallId;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtRawDataPort;
        private System.Windows.Forms.CheckBox cbAirtimeCollection;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtSnmpIpAddress;
        private System.Windows.Forms.Button btnAddSnmpEntry;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox tbLrrpPort;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox tbLrrpCsbkTries;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox tbTextPort;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox tbTelemetryPort;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox tbRawPort;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox tbLrrpListenPort;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox tbPnListenPort;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox tbTextListenPort;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox tbTelemetryListenPort;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox tbRawListenPort;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox tbSubscriptionLimitPerSocket;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox tbSocketLimit;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox tbSendDelayMS;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox tbTmsMsgLimitPerSu;
        private System.Windows.Forms.CheckBox cbLrrpFixedResp;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtLrrpRespAddress;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox txtLrrpRespPort;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtLrrpDelay;
        private System.Windows.Forms.CheckBox cbTmsFixedResp;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtTmsRespAddress;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox txtTmsRespPort;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.TextBox txtTmsDelay;
        private System.Windows.Forms.CheckBox cbNtpServer;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox tbNtpServerAddress;
        private System.Windows.Forms.Label label102;
        private System.Windows.Forms.TextBox tbNtpClientUpdateIntervalMs;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.TextBox tbNeighborSessionQ;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.TextBox tbRadioEnDisQ;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.TextBox tbCallAlertQ;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.TextBox tbGroupFileTransferQ;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.TextBox tbPrivateCallQueryQ;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.TextBox tbRegQ;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.TextBox tbSuTextQ;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.TextBox tbLrrpQ;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.TextBox tbMaxBusyQSize;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.TextBox txtMaxSuEntries;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.TextBox txtMaxGroupEntries;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.TextBox txtMaxSites;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.TextBox txtNoRegResponses;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.TextBox txtNoAllowedDataSes;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.TextBox txtNumVoiceInbDataSess;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.TextBox tbAdvArbTime;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.TextBox txtSuInactivityTimeOverride;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.TextBox txtAttThZero;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.TextBox txtAttThOne;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.TextBox txtAttThTwo;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.TextBox txtAttSampleMs;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.TextBox txtXnlTimeout;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.TextBox txtXnlRetires;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.TextBox txtDataSchedulerInteravl;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.TextBox txtDsStartupDelay;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.TextBox txtMaxResourceAge;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.TextBox txtResourceAgeSampleMs;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.TextBox txtSesWatchdogMs;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.TextBox txtCircIntervalMs;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.TextBox tbRebootDelayMs;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.TextBox tbNetFacSite2SiteReadTimeoutMs;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.TextBox tbNetFacSite2NmReadTimeoutMs;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.TextBox tbNetMsgSite2SiteTimeout;
        private System.Windows.Forms.CheckBox cbRepeatersOn;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.TextBox tbRepeater1;
        private System.Windows.Forms.TextBox tbRepeaterInterval1;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.TextBox tbRepeater2;
        private System.Windows.Forms.TextBox tbRepeaterInterval2;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.TextBox tbRepeater3;
        private System.Windows.Forms.TextBox tbRepeaterInterval3;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.TextBox tbRepeater4;
        private System.Windows.Forms.TextBox tbRepeaterInterval4;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.TextBox tbRepeater5;
        private System.Windows.Forms.TextBox tbRepeaterInterval5;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.TextBox tbRepeater6;
        private System.Windows.Forms.TextBox tbRepeaterInterval6;
        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.TextBox tbRepeater7;
        private System.Windows.Forms.TextBox tbRepeaterInterval7;
        private System.Windows.Forms.Label label95;
        private System.Windows.Forms.TextBox tbRepeater8;
        private System.Windows.Forms.TextBox tbRepeaterInterval8;
        private System.Windows.Forms.Label label96;
        private System.Windows.Forms.TextBox tbRepeater9;
        private System.Windows.Forms.TextBox tbRepeaterInterval9;
        private System.Windows.Forms.Label label97;
        private System.Windows.Forms.TextBox tbRepeater10;
        private System.Windows.Forms.TextBox tbRepeaterInterval10;
        private System.Windows.Forms.Label label98;
        private System.Windows.Forms.TextBox tbRepeater11;
        private System.Windows.Forms.TextBox tbRepeaterInterval11;
        private System.Windows.Forms.Label label99;
        private System.Windows.Forms.TextBox tbRepeater12;
        private System.Windows.Forms.TextBox tbRepeaterInterval12;
        private System.Windows.Forms.Label label100;
        private System.Windows.Forms.TextBox tbRepeater13;
        private System.Windows.Forms.TextBox tbRepeaterInterval13;
        private System.Windows.Forms.Label label101;
        private System.Windows.Forms.TextBox tbRepeater14;
        private System.Windows.Forms.TextBox tbRepeaterInterval14;
        private System.Windows.Forms.Label label103;
        private System.Windows.Forms.TextBox tbRepeater15;
        private System.Windows.Forms.TextBox tbRepeaterInterval15;
        private System.Windows.Forms.Panel pnlFqwt;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ErrorProvider siteConfigErr;
    }
}
