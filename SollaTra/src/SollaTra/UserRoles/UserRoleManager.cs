/*
 * Loads a binary user-roles list from the server when the form is shown, decodes it into UserRole
 * entries in the list view, and after each add, delete or edit re-encodes the whole list and sends
 * it back. The layout is a 16-bit version, a 64-bit timestamp, and then for each user a username
 * string, a password string and one role byte. The raw blob most recently received or acknowledged
 * is kept in users, so a failed save can be undone by decoding it again. currentUser is the entry
 * whose name matches the MDI parent's Username, and the menu handlers check its role before
 * acting.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using NnmMessaging;
using NnmMessaging.auth;
using NnmMessaging.Connections;
using Trident;
using System.IO;
using System.Security.Cryptography;
using System.Collections.Generic;
using XrtConfigurationTool;

namespace SollaTra.UserRoles
{
    public partial class UserRoleManager : Form
    {
        private MelderiaConnection con;
        /// <summary>
        /// Written as the 16-bit header by PackageUsers; UnpackageUsers reads that header but
        /// discards it.
        /// </summary>
        private int version = 1;

        public class UserRole
        {
            public enum RoleType
            {
                /// <summary>
                /// These numeric values are the single role byte stored per user, and the list
                /// shows the member name produced by ToString.
                /// </summary>
                Admin = 0,
                Manager = 1,
                Accountant = 2,
                Monitor = 3
            }

            public string Username = "";
            /// <summary>
            /// Holds the stored hash; UnpackageUsers assigns it directly so an already-hashed value
            /// from the server is not hashed again.
            /// </summary>
            public string password = "";
            public RoleType UserType;

            public string Password
            {
                get
                {
                    return password;
                }
                set
                {
                    // Assigning through the property always stores the hash, so callers pass
                    // plaintext here; reading returns the hash, never plaintext.
                    password = PassEncrypt(value);
                }
            }

            public override string ToString()
            {
                return Username;
            }

            /// <summary>
            /// Hashes the ASCII bytes of the input with MD5 and writes each of the 16 bytes as two
            /// uppercase hex digits, giving a 32-character string; for example a byte 10 becomes
            /// "0A".
            /// </summary>
            private string PassEncrypt(string p)
            {
                string result = "";

                var data = Encoding.ASCII.GetBytes(p);
                var hash = new MD5CryptoServiceProvider().ComputeHash(data);

                foreach (var b in hash)
                {
                    result += b.ToString("X2");
                }

                return result;
            }
        }

        /// <summary>
        /// Revert point: set on each decode and replaced by the sent blob only when a save is
        /// acknowledged.
        /// </summary>
        private byte[] users;
        private UserRole currentUser;
        private long modifiedDate;

        public UserRoleManager(MelderiaConnection c)
        {
            InitializeComponent();
            con = c;
        }

        private void UserRoles_Shown(object sender, EventArgs e)
        {
            // SendWait blocks until a reply arrives; if it returns null nothing happens and the
            // list stays empty.
            var t = new NnmTrans(con);
            var req = new NnmUserRolesReq();
            var m = t.SendWait(req);

            if (m != null && CheckAccess(m))
            {
                if (m is NnmUserRolesResp)
                    UnpackageUsers(((NnmUserRolesResp)m).users);
                else
                {
                    MessageBox.Show("There was an error retrieving the list of user roles.");
                    Close();
                }
            }
        }


        /// <summary>
        /// Only a Nak with reason code 12 counts as denied, which also closes the form; any other
        /// reply, including null or other Naks, returns true and is handled by the caller.
        /// </summary>
        private bool CheckAccess(MelderiaNetMsg msg)
        {
            bool ok = true;
            if (msg is NnmNak && ((NnmNak)msg).NakReasonCode == 12)
            {
                MessageBox.Show("Access Denied.");
                ok = false;
                Close();
            }

            return ok;
        }

        private void UnpackageUsers(byte[] p)
        {
            users = p;

            List<UserRole> u = new List<UserRole>();
            MemoryStream stream = new MemoryStream(p);
            // Reads the version header only to move the stream past its 2 bytes.
            ByteShift.GetUint16(stream);
            this.modifiedDate = (long)ByteShift.GetUint64(stream);

            UserRole newItem;

            // Records are read until the stream ends, so the count of users is not stored in the
            // blob.
            while (stream.Position < stream.Length)
            {
                newItem = new UserRole();
                newItem.Username = StringByteShift.GetString(stream);
                newItem.password = StringByteShift.GetString(stream);
                newItem.UserType = (UserRole.RoleType)stream.ReadByte();
                u.Add(newItem);

                // Matching ignores case; if several entries match, the last one read becomes
                // currentUser.
                if (newItem.Username.ToLower() == ((Main)MdiParent).Username.ToLower())
                    currentUser = newItem;
            }

            if (currentUser == null)
            {
                MessageBox.Show("You do not have access to that feature.");
                Close();
            }

            lstUsers.Items.Clear();

            ListViewItem newLVItem;
            foreach (UserRole item in u)
            {
                newLVItem = new ListViewItem(item.ToString());
                newLVItem.SubItems.Add(item.UserType.ToString());
                newLVItem.Tag = item;
                lstUsers.Items.Add(newLVItem);
            }
        }

        /// <summary>
        /// On Retry this calls itself and sends again, so repeated failures nest one call per
        /// attempt. On Cancel the list is rebuilt from the last good blob, discarding the unsaved
        /// edit.
        /// </summary>
        private void SaveUsers()
        {
            var t = new NnmTrans(con);
            var req = new NnmUserRolesSave { users = PackageUsers() };
            var m = t.SendWait(req);

            // A null reply passes CheckAccess, is not an NnmAck, and so leads to the retry prompt.
            if (CheckAccess(m))
            {
                if (m is NnmAck)
                    users = req.users;
                else
                {
                    if (MessageBox.Show("There was an error while commiting your changes. Try again?\n\nCancelling will revert your changes.", "Error: Changes were not saved", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                        SaveUsers();
                    else
                        RevertChanges();
                }
            }
        }

        private void RevertChanges()
        {
            if (users != null)
                UnpackageUsers(users);
            else
            {
                MessageBox.Show("Error reverting changes.");
            }
        }

        /// <summary>
        /// Users are written in list order, which is sorted ascending by username, and the header
        /// timestamp is the current local time in ticks rather than the value read in.
        /// </summary>
        private byte[] PackageUsers()
        {
            MemoryStream stream = new MemoryStream();
            List<UserRole> userlist = new List<UserRole>();

            foreach (ListViewItem item in lstUsers.Items)
            {
                userlist.Add((UserRole)item.Tag);
            }

            ByteShift.PutUint16(version, stream);
            ByteShift.PutUint64((ulong)(DateTime.Now.Ticks), stream);

            foreach (UserRole userItem in userlist)
            {
                StringByteShift.PutString(userItem.Username, stream);
                // Password returns the stored hash, so hashes are sent as they are and never
                // re-hashed.
                StringByteShift.PutString(userItem.Password, stream);
                stream.WriteByte((byte)userItem.UserType);
            }

            return stream.ToArray();
        }

        private void addNewUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only an Admin may add users; the existing entries are passed to the dialog.
            if (currentUser != null && currentUser.UserType == UserRole.RoleType.Admin)
            {
                var existingUsers = new List<UserRole>();
                foreach (ListViewItem item in lstUsers.Items)
                {
                    existingUsers.Add((UserRole)item.Tag);
                }

                var fm = new AddNewUserRole(existingUsers);
                if (fm.ShowDialog() == DialogResult.OK)
                {
                    var newUserRole = new UserRole();
                    newUserRole.Username = fm.Username;
                    // Set through the property so the dialog's plaintext is stored as a hash.
                    newUserRole.Password = fm.Password;
                    newUserRole.UserType = (UserRole.RoleType)fm.RoleType;

                    ListViewItem item = new ListViewItem(newUserRole.ToString());
                    item.SubItems.Add(newUserRole.UserType.ToString());
                    item.Tag = newUserRole;
                 
                    // The entry is added to the list before saving because PackageUsers builds the
                    // blob from the list items.
                    lstUsers.Items.Add(item);
                    SaveUsers();
                }
            }
            else
                MessageBox.Show("You do not have access to that feature.");
        }

        private void deleteUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lstUsers.SelectedItems.Count > 0)
                if (MessageBox.Show("Are you sure you want to delete user " + lstUsers.SelectedItems[0].Text + "?", "Warning!", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    // Users are compared by the list item's text, ignoring case, so a user can
                    // never delete their own entry even as Admin.
                    if (!((Main)MdiParent).Username.Equals(lstUsers.SelectedItems[0].Text, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (currentUser.UserType == UserRole.RoleType.Admin)
                        {
                            lstUsers.SelectedItems[0].Remove();
                            SaveUsers();
                        }
                        else
                            MessageBox.Show("You do not have authorization to delete other users.");
                    }
                    else
                        MessageBox.Show("You can not delete yourself!");
                }
        }

        private void changePasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lstUsers.SelectedItems.Count > 0)
            {
                var item = (UserRole)lstUsers.SelectedItems[0].Tag;
                // A non-Admin may edit only their own entry; admin is true only when an Admin
                // edits someone else's.
                if (currentUser.Username == item.Username || currentUser.UserType == UserRole.RoleType.Admin)
                {
                    bool admin = false;
                    if (currentUser.UserType == UserRole.RoleType.Admin && currentUser.Username != item.Username)
                        admin = true;

                    // The current hash is passed in, not the plaintext.
                    var fm = new ChangeUserRole(item.Username, item.Password, admin, (int)item.UserType);

                    if (fm.ShowDialog() == DialogResult.OK)
                    {
                        // An empty password from the dialog keeps the existing hash.
                        if (fm.Password.Length > 0)
                            item.Password = fm.Password;

                        item.UserType = (UserRole.RoleType)fm.RoleType;
                        SaveUsers();
                        // Rebuilds the list from users, which holds the new blob after an
                        // acknowledged save or the previous one otherwise.
                        UnpackageUsers(users);
                    }
                }
                else
                {
                    MessageBox.Show("You do not have access to change other user's passwords.");
                }
            }
        }

        /// <summary>
        /// Keeps Delete and Edit enabled only while an item is selected; both start disabled in the
        /// designer.
        /// </summary>
        private void lstUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstUsers.SelectedItems.Count > 0)
            {
                deleteUserToolStripMenuItem.Enabled = true;
                changePasswordToolStripMenuItem.Enabled = true;
            }
            else
            {
                deleteUserToolStripMenuItem.Enabled = false;
                changePasswordToolStripMenuItem.Enabled = false;
            }
        }
    }
}
