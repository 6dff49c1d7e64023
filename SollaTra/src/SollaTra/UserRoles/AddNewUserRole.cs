/*
 * Collects a new user's name, password and role type; the caller passes the existing users and
 * reads Username, Password and RoleType after OK. OK checks, in order, a non-empty name, no
 * duplicate, a non-empty password and a matching confirmation. The first check that fails shows a
 * message and keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SollaTra.UserRoles
{
    /// <summary>
    /// Asks for the name, password and user type of a new user role; a name already in the list
    /// is refused.
    /// </summary>
    public partial class AddNewUserRole : Form
    {
        private List<UserRoleManager.UserRole> existingUsers;

        public AddNewUserRole(List<UserRoleManager.UserRole> existingUsers)
        {
            InitializeComponent();
            this.existingUsers = existingUsers;
            // Enum.GetNames lists names in value order, so RoleType equals the enum value only
            // when the values run 0, 1, 2 and so on.
            cbRoleType.Items.AddRange(Enum.GetNames(typeof(UserRoleManager.UserRole.RoleType)));
            cbRoleType.SelectedIndex = 0;
        }

        public string Username
        {
            // The name is trimmed, so " bob " is checked and returned as "bob".
            get { return txtUsername.Text.Trim(); }
        }

        /// <summary>
        /// The password as typed; UserRole.Password keeps its hash.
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
            if (Username.Length == 0)
            {
                MessageBox.Show("Enter a username.");
                return;
            }
            foreach (UserRoleManager.UserRole user in existingUsers)
            {
                // The comparison ignores case in the current culture, so "Bob" is refused when
                // "bob" exists.
                if (user.Username.Equals(Username, StringComparison.CurrentCultureIgnoreCase))
                {
                    MessageBox.Show("User " + Username + " already exists.");
                    return;
                }
            }
            if (Password.Length == 0)
            {
                MessageBox.Show("Enter a password.");
                return;
            }
            if (Password != txtConfirm.Text)
            {
                MessageBox.Show("The passwords do not match.");
                return;
            }
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
