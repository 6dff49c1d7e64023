/*
 * Sends a new password for the logged-in user to the site and reports the site's answer in a
 * message box. The confirmation field is checked locally first, so a mismatch never reaches the
 * site. Only an accepted change sets IsSuccessfulChange and NewLoginCredentials and closes the
 * dialog. Every other answer leaves the dialog open for another try.
 */
using System;
using System.Windows.Forms;
using NnmMessaging;
using NnmMessaging.Connections;
using static NnmMessaging.Translator;

namespace SollaTra
{
    /// <summary>
    /// Site Control > Change Password: sends the logged-in user's new password
    /// (NnmChangePasswordRequest) and shows the site's answer (NnmChangePasswordResponse).
    /// </summary>
    public partial class FrmChangePassword : Form
    {
        private MelderiaConnection con;
        private EchoConnectorLoginCredentials loginCredentials;

        /// <summary>
        /// True once the site has accepted the new password.
        /// </summary>
        public bool IsSuccessfulChange { get; private set; }

        /// <summary>
        /// The user name with the accepted password; null until then.
        /// </summary>
        public EchoConnectorLoginCredentials NewLoginCredentials { get; private set; }

        public FrmChangePassword(MelderiaConnection con, EchoConnectorLoginCredentials loginCredentials)
        {
            InitializeComponent();
            this.con = con;
            // A null argument becomes empty credentials, so reading Username here and in
            // btnOk_Click cannot throw.
            this.loginCredentials = loginCredentials ?? new EchoConnectorLoginCredentials();
            txtUsername.Text = this.loginCredentials.Username;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // On a mismatch nothing is sent: only the confirmation box is cleared and focused, and
            // the new password is kept.
            if (txtNewPassword.Text != txtConfirmPassword.Text)
            {
                MessageBox.Show(this, Lang.Get("@FrmChangePassword_KEY_1"));
                txtConfirmPassword.Clear();
                txtConfirmPassword.Focus();
                return;
            }

            // The user name comes from the stored credentials, not the read-only text box.
            EchoConnectorLoginCredentials credentials = new EchoConnectorLoginCredentials(loginCredentials.Username, txtNewPassword.Text);
            NnmTrans t = new NnmTrans(con);
            // The call waits on the UI thread. The cast yields null both when no reply comes back
            // and when the reply is some other message type.
            NnmChangePasswordResponse resp = t.SendWait(new NnmChangePasswordRequest(credentials)) as NnmChangePasswordResponse;
            if (resp == null)
            {
                MessageBox.Show(this, Lang.Get("@FrmChangePassword_KEY_2"));
                return;
            }
            switch (resp.Response)
            {
                // Success is the only case that stores the credentials and closes the dialog.
                case NnmChangePasswordResponse.NnmChangePasswordResponseTypes.RESP_OK_SUCCESS:
                    IsSuccessfulChange = true;
                    NewLoginCredentials = credentials;
                    MessageBox.Show(this, Lang.Get("@FrmChangePassword_KEY_3"));
                    Close();
                    break;
                case NnmChangePasswordResponse.NnmChangePasswordResponseTypes.RESP_UNKNOWN_USERNAME:
                    MessageBox.Show(this, string.Format(Lang.Get("@FrmChangePassword_KEY_4"), credentials.Username));
                    break;
                default:
                    MessageBox.Show(this, Lang.Get("@FrmChangePassword_KEY_5"));
                    break;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmChangePassword_Load(object sender, EventArgs e)
        {
            Lang.Translate(this);
        }
    }
}
