using System;
using System.ComponentModel;
using System.Windows.Forms;
using NnmMessaging;
using NnmMessaging.Connections;
using NnmMessaging.Util;
using static NnmMessaging.Translator;

namespace SollaTra.Firmware
{
    /// <summary>
    /// Sends NnmFirmwareUpgrade for the firmware file chosen in the firmware window and shows the
    /// site's answer. Sites from MINIMUM_VERSION_SUPPORTING_FIRMWARE_UPGRADE_ACK on acknowledge
    /// the upgrade; older ones answer only a refusal, so there no answer is taken as accepted.
    /// </summary>
    public partial class MelderiaFirmwareUpgradeStatus : Form
    {
        private MelderiaConnection con;
        private string fileName;
        private MelderiaConfig config;

        /// <summary>
        /// Read by the owner after closing: the site took the upgrade and is going down.
        /// </summary>
        public bool IsUpgradeSuccessful;

        public MelderiaFirmwareUpgradeStatus(MelderiaConnection c, string fileName, MelderiaConfig config)
        {
            InitializeComponent();
            this.con = c;
            this.fileName = fileName;
            this.config = config;
        }

        private void MelderiaFirmwareUpgradeStatus_Load(object sender, EventArgs e)
        {
            Lang.Translate(this);
            lblStatus.Text = String.Format(Lang.Get("@MelderiaFirmwareUpgradeStatus_KEY_1"), fileName);
        }

        private void MelderiaFirmwareUpgradeStatus_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The answer is waited for: it decides what the owner does next.
            e.Cancel = upgradeWorker.IsBusy;
        }

        private void MelderiaFirmwareUpgradeStatus_Shown(object sender, EventArgs e)
        {
            upgradeWorker.RunWorkerAsync();
        }

        private void upgradeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Sent once: the site starts upgrading on the first request it takes.
            NnmTrans trans = new NnmTrans(con);
            trans.MaxAttempts = 1;
            NnmFirmwareUpgrade firmwareUpgrade = new NnmFirmwareUpgrade();
            firmwareUpgrade.FileName = fileName;
            e.Result = trans.SendWait(firmwareUpgrade);
        }

        private void upgradeWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            MelderiaNetMsg resp = e.Result as MelderiaNetMsg;
            bool ackExpected = config == null || config.Version >= CommonConfig.MINIMUM_VERSION_SUPPORTING_FIRMWARE_UPGRADE_ACK;
            if (resp is NnmNak)
            {
                lblStatus.Text = String.Format(Lang.Get("@MelderiaFirmwareUpgradeStatus_KEY_2"), fileName, ((NnmNak)resp).NakReason.Description());
            }
            else if (resp is NnmAck || (resp == null && !ackExpected))
            {
                IsUpgradeSuccessful = true;
                lblStatus.Text = String.Format(Lang.Get("@MelderiaFirmwareUpgradeStatus_KEY_3"), fileName);
            }
            else
            {
                lblStatus.Text = String.Format(Lang.Get("@MelderiaFirmwareUpgradeStatus_KEY_4"), fileName);
            }
            progressBar.Visible = false;
            btnOK.Enabled = true;
        }
    }
}
