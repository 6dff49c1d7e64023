/*
 * Reads and saves the connected site's network settings. When the form is shown,
 * LoadNetworkSettings sends a network request on the connection, fills the five address fields
 * from the reply, remembers the host address it read and enables Save. Save first runs
 * CheckAddresses and then sends the trimmed field values. On an ack it compares the saved host
 * address with the loaded one: a change sets disconnect and closes the form, while an unchanged
 * address just shows a confirmation. A nak shows its reason, and any other reply shows the same
 * message as a failed load.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using NnmMessaging;
using NnmMessaging.Connections;
using static NnmMessaging.Translator;

namespace XrtConfigurationTool.Config
{
    /// <summary>
    /// Network > Settings: the site's address, mask, gateway and name servers
    /// (NnmNetworkReq/NnmNetworkResp), saved with NnmSaveNetwork.
    /// </summary>
    public partial class XrtMelderiaNetConfigForm : Form
    {
        /// <summary>
        /// Set once a changed site address has been saved: the connection's address is gone, so
        /// Main disconnects when this form is disposed.
        /// </summary>
        public bool disconnect = false;

        private MelderiaConnection c;
        /// <summary>
        /// Holds the host address from the last successful load. If the load failed it stays empty,
        /// so any valid save counts as an address change in btnSave_Click.
        /// </summary>
        private string loadedHostIp = "";

        public XrtMelderiaNetConfigForm(MelderiaConnection con)
        {
            InitializeComponent();
            this.c = con;
        }

        /// <summary>
        /// True for a dotted IPv4 address: four numbers of 0 to 255.
        /// </summary>
        public static bool IsIpAddress(string text)
        {
            // An address with the wrong number of parts fails here: "1.2.3" gives 3 parts and
            // "1.2.3.4.5" gives 5.
            string[] parts = text.Split('.');
            if (parts.Length != 4)
            {
                return false;
            }
            foreach (string part in parts)
            {
                byte b;
                // NumberStyles.None accepts digits only, with no sign, spaces or separators, and
                // byte caps each part at 255. So "256" and the empty part in "1..2.3" fail, while
                // "010" passes as 10.
                if (!byte.TryParse(part, NumberStyles.None, CultureInfo.InvariantCulture, out b))
                {
                    return false;
                }
            }
            return true;
        }

        private void LoadNetworkSettings()
        {
            NnmTrans t = new NnmTrans(c);
            // A reply of any other type leaves resp null, so the fields keep their current text
            // and Save is not enabled.
            NnmNetworkResp resp = t.SendWait(new NnmNetworkReq()) as NnmNetworkResp;
            if (resp == null)
            {
                MessageBox.Show(this, Lang.Get("@XrtMelderiaNetConfigForm_KEY_1"));
                return;
            }
            loadedHostIp = resp.HostIp;
            txtHostIp.Text = resp.HostIp;
            txtNetMask.Text = resp.NetMask;
            txtGateway.Text = resp.Gateway;
            txtNameServer1.Text = resp.NameServer1;
            txtNameServer2.Text = resp.NameServer2;
            btnSave.Enabled = true;
        }

        /// <summary>
        /// The address and mask must be addresses; the gateway and name servers may be left
        /// empty. The first field that fails is named and nothing is sent.
        /// </summary>
        private bool CheckAddresses()
        {
            // The two arrays are matched by index, so each error names its own field's label. The
            // order matters: indexes 0 and 1 (address and mask) are the required ones.
            TextBox[] fields = { txtHostIp, txtNetMask, txtGateway, txtNameServer1, txtNameServer2 };
            Label[] names = { lblHostIp, lblNetMask, lblGateway, lblNameServer1, lblNameServer2 };
            for (int i = 0; i < fields.Length; i++)
            {
                string text = fields[i].Text.Trim();
                // Text is trimmed first, so a field of only spaces counts as empty. A blank
                // gateway (i=2, length 0) is skipped. A blank mask (i=1) still goes to
                // IsIpAddress, where "" splits into one part and fails.
                if ((i < 2 || text.Length > 0) && !IsIpAddress(text))
                {
                    MessageBox.Show(this, string.Format(Lang.Get("@XrtMelderiaNetConfigForm_KEY_2"), names[i].Text, text));
                    fields[i].Focus();
                    return false;
                }
            }
            return true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!CheckAddresses())
            {
                return;
            }
            // Each value is trimmed as CheckAddresses trimmed it, so what is sent is exactly what
            // passed the check.
            NnmSaveNetwork save = new NnmSaveNetwork();
            save.HostIp = txtHostIp.Text.Trim();
            save.NetMask = txtNetMask.Text.Trim();
            save.Gateway = txtGateway.Text.Trim();
            save.NameServer1 = txtNameServer1.Text.Trim();
            save.NameServer2 = txtNameServer2.Text.Trim();

            NnmTrans t = new NnmTrans(c);
            MelderiaNetMsg ret = t.SendWait(save);
            if (ret is NnmAck)
            {
                if (save.HostIp != loadedHostIp)
                {
                    disconnect = true;
                    MessageBox.Show(this, string.Format(Lang.Get("@XrtMelderiaNetConfigForm_KEY_3"), save.HostIp));
                    Close();
                }
                else
                {
                    MessageBox.Show(this, Lang.Get("@XrtMelderiaNetConfigForm_KEY_4"));
                }
            }
            else if (ret is NnmNak)
            {
                // The message is filled with the description of the reason the site gave.
                MessageBox.Show(this, string.Format(Lang.Get("@XrtMelderiaNetConfigForm_KEY_5"), ((NnmNak)ret).NakReason.Description()));
            }
            else
            {
                // Any reply that is neither an ack nor a nak reuses the load-failure message.
                MessageBox.Show(this, Lang.Get("@XrtMelderiaNetConfigForm_KEY_1"));
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void XrtMelderiaNetConfigForm_Load(object sender, EventArgs e)
        {
            // Load comes before Shown, so the texts are translated before LoadNetworkSettings runs
            // and fills the fields.
            Lang.Translate(this);
        }

        private void XrtMelderiaNetConfigForm_Shown(object sender, EventArgs e)
        {
            LoadNetworkSettings();
        }
    }
}
