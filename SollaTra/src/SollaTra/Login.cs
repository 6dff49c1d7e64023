using System;
using System.Windows.Forms;
using NnmMessaging;
using static NnmMessaging.Translator;

namespace SollaTra
{
    /// <summary>
    /// Asks for the user name and password the site is to accept; after OK, userArgs holds them.
    /// </summary>
    public partial class Login : Form
    {
        public EchoConnectorLoginCredentials userArgs;

        public Login()
        {
            InitializeComponent();
        }

        private void Login_Load(object sender, EventArgs e)
        {
            Lang.Translate(this);
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            userArgs = new EchoConnectorLoginCredentials(txtUsername.Text, txtPassword.Text);
            DialogResult = DialogResult.OK;
        }
    }
}
