using System.Drawing;
using System.Windows.Forms;

namespace SollaTra.UserRoles
{
    partial class AddNewUserRole
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblUsername;
        private Label lblPassword;
        private Label lblConfirm;
        private Label lblRoleType;
        private TextBox txtUsername;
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
            lblPassword = new Label();
            lblConfirm = new Label();
            lblRoleType = new Label();
            txtUsername = new TextBox();
            txtPassword = new TextBox();
            txtConfirm = new TextBox();
            cbRoleType = new ComboBox();
            btnOk = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lblUsername.AutoSize = true;
            lblUsername.Location = new Point(12, 15);
            lblUsername.Text = "Username";
            lblPassword.AutoSize = true;
            lblPassword.Location = new Point(12, 41);
            lblPassword.Text = "Password";
            lblConfirm.AutoSize = true;
            lblConfirm.Location = new Point(12, 67);
            lblConfirm.Text = "Confirm Password";
            lblRoleType.AutoSize = true;
            lblRoleType.Location = new Point(12, 93);
            lblRoleType.Text = "User Type";
            txtUsername.Location = new Point(120, 12);
            txtUsername.Size = new Size(160, 20);
            txtUsername.TabIndex = 0;
            txtPassword.Location = new Point(120, 38);
            txtPassword.Size = new Size(160, 20);
            txtPassword.TabIndex = 1;
            txtPassword.UseSystemPasswordChar = true;
            txtConfirm.Location = new Point(120, 64);
            txtConfirm.Size = new Size(160, 20);
            txtConfirm.TabIndex = 2;
            txtConfirm.UseSystemPasswordChar = true;
            cbRoleType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbRoleType.Location = new Point(120, 90);
            cbRoleType.Size = new Size(160, 21);
            cbRoleType.TabIndex = 3;
            btnOk.Location = new Point(124, 124);
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 4;
            btnOk.Text = "OK";
            btnOk.Click += new System.EventHandler(btnOk_Click);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(205, 124);
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Cancel";
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(294, 159);
            Controls.Add(lblUsername);
            Controls.Add(lblPassword);
            Controls.Add(lblConfirm);
            Controls.Add(lblRoleType);
            Controls.Add(txtUsername);
            Controls.Add(txtPassword);
            Controls.Add(txtConfirm);
            Controls.Add(cbRoleType);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddNewUserRole";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add New User";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
