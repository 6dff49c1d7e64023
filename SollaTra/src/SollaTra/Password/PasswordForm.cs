using System;
using System.Windows.Forms;

namespace SollaTra.Password
{
    /// <summary>
    /// Asks for a password. After OK, password holds the text typed; after Cancel it stays empty.
    /// </summary>
    public partial class PasswordForm : Form
    {
        public string password = "";

        public PasswordForm()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            password = txtPassword.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
