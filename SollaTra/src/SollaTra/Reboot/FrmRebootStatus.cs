using System;
using System.ComponentModel;
using System.Windows.Forms;
using NnmMessaging;
using NnmMessaging.Connections;
using NnmMessaging.Util;
using static NnmMessaging.Translator;

namespace SollaTra.Reboot
{
    /// <summary>
    /// Site Control > Reboot: sends NnmReboot and waits for the site's answer; a NAK or no answer
    /// is shown with a retry. Closes with IsRebootSuccessful set once the site acknowledges.
    /// </summary>
    public partial class FrmRebootStatus : Form
    {
        private MelderiaConnection con;

        /// <summary>
        /// Read by the owner after closing: the site acknowledged the reboot and is going down.
        /// </summary>
        public bool IsRebootSuccessful;

        public FrmRebootStatus(MelderiaConnection c)
        {
            InitializeComponent();
            this.con = c;
        }

        private void FrmRebootStatus_Load(object sender, EventArgs e)
        {
            Lang.Translate(this);
        }

        private void FrmRebootStatus_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The answer is waited for: it decides what the owner does next.
            e.Cancel = rebootWorker.IsBusy;
        }

        private void FrmRebootStatus_Shown(object sender, EventArgs e)
        {
            SendReboot();
        }

        private void SendReboot()
        {
            lblStatus.Text = Lang.Get("@FrmRebootStatus_KEY_1");
            progressBar.Visible = true;
            btnRetry.Visible = false;
            btnCancel.Visible = false;
            rebootWorker.RunWorkerAsync();
        }

        private void rebootWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Sent once: a second reboot request must not reach a site that took the first.
            NnmTrans trans = new NnmTrans(con);
            trans.SetTimeout(CommonConfig.REBOOT_TIMEOUT_MS);
            trans.MaxAttempts = 1;
            e.Result = trans.SendWait(new NnmReboot());
        }

        private void rebootWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            MelderiaNetMsg resp = e.Result as MelderiaNetMsg;
            if (resp is NnmAck)
            {
                IsRebootSuccessful = true;
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            // A NAK gives its reason; anything else, or nothing within the timeout, is no answer.
            if (resp is NnmNak)
            {
                lblStatus.Text = String.Format(Lang.Get("@FrmRebootStatus_KEY_2"), ((NnmNak)resp).NakReason.Description());
            }
            else
            {
                lblStatus.Text = Lang.Get("@FrmRebootStatus_KEY_3");
            }
            progressBar.Visible = false;
            btnRetry.Visible = true;
            btnCancel.Visible = true;
        }

        private void btnRetry_Click(object sender, EventArgs e)
        {
            SendReboot();
        }
    }
}
