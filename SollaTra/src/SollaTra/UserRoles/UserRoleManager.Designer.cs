using System;
using System.Drawing;
using System.Windows.Forms;

namespace SollaTra.UserRoles
{
    public partial class UserRoleManager
    {
        private global::System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView lstUsers;
        private global::System.Windows.Forms.Label label1;
        private System.Windows.Forms.ContextMenuStrip contextUsers;
        private System.Windows.Forms.ToolStripMenuItem addNewUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem deleteUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem changePasswordToolStripMenuItem;
        private ColumnHeader username;
        private ColumnHeader usertype;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            lstUsers = new ListView();
            username = new ColumnHeader();
            usertype = new ColumnHeader();
            contextUsers = new ContextMenuStrip(components);
            addNewUserToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            deleteUserToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            changePasswordToolStripMenuItem = new ToolStripMenuItem();
            label1 = new Label();
            contextUsers.SuspendLayout();
            SuspendLayout();
            lstUsers.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            lstUsers.Columns.AddRange(new ColumnHeader[] {
            username,
            usertype});
            lstUsers.ContextMenuStrip = contextUsers;
            lstUsers.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lstUsers.FullRowSelect = true;
            lstUsers.HideSelection = false;
            lstUsers.Location = new Point(29, 42);
            lstUsers.MultiSelect = false;
            lstUsers.Name = "lstUsers";
            lstUsers.Size = new Size(332, 313);
            lstUsers.Sorting = SortOrder.Ascending;
            lstUsers.TabIndex = 0;
            lstUsers.UseCompatibleStateImageBehavior = false;
            lstUsers.View = View.Details;
            lstUsers.SelectedIndexChanged += new EventHandler(lstUsers_SelectedIndexChanged);
            username.Text = "Username";
            username.Width = 166;
            usertype.Text = "User Type";
            usertype.Width = 136;
            contextUsers.Items.AddRange(new ToolStripItem[] {
            addNewUserToolStripMenuItem,
            toolStripSeparator2,
            deleteUserToolStripMenuItem,
            toolStripSeparator1,
            changePasswordToolStripMenuItem});
            contextUsers.Name = "contextUsers";
            contextUsers.Size = new Size(153, 104);
            addNewUserToolStripMenuItem.Name = "addNewUserToolStripMenuItem";
            addNewUserToolStripMenuItem.Size = new Size(152, 22);
            addNewUserToolStripMenuItem.Text = "Add New User";
            addNewUserToolStripMenuItem.Click += new EventHandler(addNewUserToolStripMenuItem_Click);
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(149, 6);
            deleteUserToolStripMenuItem.Enabled = false;
            deleteUserToolStripMenuItem.Name = "deleteUserToolStripMenuItem";
            deleteUserToolStripMenuItem.Size = new Size(152, 22);
            deleteUserToolStripMenuItem.Text = "Delete User";
            deleteUserToolStripMenuItem.Click += new EventHandler(deleteUserToolStripMenuItem_Click);
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(149, 6);
            changePasswordToolStripMenuItem.Enabled = false;
            changePasswordToolStripMenuItem.Name = "changePasswordToolStripMenuItem";
            changePasswordToolStripMenuItem.Size = new Size(152, 22);
            changePasswordToolStripMenuItem.Text = "Edit User";
            changePasswordToolStripMenuItem.Click += new EventHandler(changePasswordToolStripMenuItem_Click);
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label1.Location = new Point(26, 23);
            label1.Name = "label1";
            label1.Size = new Size(44, 16);
            label1.TabIndex = 1;
            label1.Text = "Users";
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(390, 383);
            Controls.Add(lstUsers);
            Controls.Add(label1);
            Name = "UserRoleManager";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "User Roles Manager";
            Shown += new EventHandler(UserRoles_Shown);
            contextUsers.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
