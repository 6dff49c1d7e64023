using System;
using System.Drawing;
using System.Windows.Forms;

namespace SollaTra.Find
{
    public partial class FindForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblId;
        private TextBox txtId;
        private Button btnOk;
        private Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblId = new Label();
            txtId = new TextBox();
            btnOk = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lblId.AutoSize = true;
            lblId.Location = new Point(12, 15);
            lblId.Name = "lblId";
            lblId.TabIndex = 0;
            lblId.Text = "ID";
            txtId.Location = new Point(60, 12);
            txtId.Name = "txtId";
            txtId.Size = new Size(160, 20);
            txtId.TabIndex = 1;
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(64, 45);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 2;
            btnOk.Text = "Find";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(145, 45);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            AcceptButton = btnOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(234, 80);
            Controls.Add(lblId);
            Controls.Add(txtId);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FindForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Find";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
