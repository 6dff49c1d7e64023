using System.Drawing;
using System.Windows.Forms;

namespace SollaTra.UserRoles
{
    partial class ChangeUserRole
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblUsername;
        private Label lblUser;
        private Label lblCurrent;
        private Label lblPassword;
        private Label lblConfirm;
        private Label lblRoleType;
        private TextBox txtCurrent;
        private TextBox txtPassword;
        private TextBox txtConfirm;
        private ComboBox cbRoleType;
        private Button btnOk;
        private Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblUsername = new Label();
            lblUser = new Label();
            lblCurrent = new Label();
            lblPassword = new Label();
            lblConfirm = new Label();
            lblRoleType = new Label();
            txtCurrent = new TextBox();
            txtPassword = new TextBox();
            txtConfirm = new TextBox();
            cbRoleType = new ComboBox();
            btnOk = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lblUsername.AutoSize = true;
            lblUsername.Location = new Point(12, 15);
            lblUsername.Text = "Username";
            lblUser.AutoSize = true;
            lblUser.Location = new Point(120, 15);
            lblCurrent.AutoSize = true;
            lblCurrent.Location = new Point(12, 41);
            lblCurrent.Text = "Current Password";
            lblPassword.AutoSize = true;
            lblPassword.Location = new Point(12, 67);
            lblPassword.Text = "New Password";
            lblConfirm.AutoSize = true;
            lblConfirm.Location = new Point(12, 93);
            lblConfirm.Text = "Confirm Password";
            lblRoleType.AutoSize = true;
            lblRoleType.Location = new Point(12, 119);
            lblRoleType.Text = "User Type";
            txtCurrent.Location = new Point(120, 38);
            txtCurrent.Size = new Size(160, 20);
            txtCurrent.TabIndex = 0;
            txtCurrent.UseSystemPasswordChar = true;
            txtPassword.Location = new Point(120, 64);
            txtPassword.Size = new Size(160, 20);
            txtPassword.TabIndex = 1;
            txtPassword.UseSystemPasswordChar = true;
            txtConfirm.Location = new Point(120, 90);
            txtConfirm.Size = new Size(160, 20);
            txtConfirm.TabIndex = 2;
            txtConfirm.UseSystemPasswordChar = true;
            cbRoleType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbRoleType.Location = new Point(120, 116);
            cbRoleType.Size = new Size(160, 21);
            cbRoleType.TabIndex = 3;
            btnOk.Location = new Point(124, 150);
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 4;
            btnOk.Text = "OK";
            btnOk.Click += new System.EventHandler(btnOk_Click);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(205, 150);
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Cancel";
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(294, 185);
            Controls.Add(lblUsername);
            Controls.Add(lblUser);
            Controls.Add(lblCurrent);
            Controls.Add(lblPassword);
            Controls.Add(lblConfirm);
            Controls.Add(lblRoleType);
            Controls.Add(txtCurrent);
            Controls.Add(txtPassword);
            Controls.Add(txtConfirm);
            Controls.Add(cbRoleType);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ChangeUserRole";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Edit User";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
