using System;
using System.Windows.Forms;

namespace SollaTra.UserRoles
{
    /// <summary>
    /// Edits one user role. An admin editing another user sets a new password and the user type;
    /// a user editing himself gives his current password first and keeps his user type. An empty
    /// new password leaves the password as it was.
    /// </summary>
    public partial class ChangeUserRole : Form
    {
        private string passwordHash;
        private bool admin;

        /// <param name="password">the user's password as UserRole.Password keeps it (its hash)</param>
        /// <param name="admin">true when an admin edits another user</param>
        public ChangeUserRole(string username, string password, bool admin, int roleType)
        {
            InitializeComponent();
            passwordHash = password;
            this.admin = admin;
            lblUser.Text = username;
            cbRoleType.Items.AddRange(Enum.GetNames(typeof(UserRoleManager.UserRole.RoleType)));
            cbRoleType.SelectedIndex = roleType;
            cbRoleType.Enabled = admin;
            txtCurrent.Enabled = !admin;
        }

        /// <summary>
        /// The new password as typed, empty for no change.
        /// </summary>
        public string Password
        {
            get { return txtPassword.Text; }
        }

        public int RoleType
        {
            get { return cbRoleType.SelectedIndex; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!admin && new UserRoleManager.UserRole { Password = txtCurrent.Text }.Password != passwordHash)
            {
                MessageBox.Show("The current password is not correct.");
                return;
            }
            if (Password != txtConfirm.Text)
            {
                MessageBox.Show("The passwords do not match.");
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
