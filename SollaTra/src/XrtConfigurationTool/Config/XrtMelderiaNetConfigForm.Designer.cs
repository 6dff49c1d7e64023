namespace XrtConfigurationTool.Config
{
	partial class XrtMelderiaNetConfigForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblHostIp;
		private System.Windows.Forms.TextBox txtHostIp;
		private System.Windows.Forms.Label lblNetMask;
		private System.Windows.Forms.TextBox txtNetMask;
		private System.Windows.Forms.Label lblGateway;
		private System.Windows.Forms.TextBox txtGateway;
		private System.Windows.Forms.Label lblNameServer1;
		private System.Windows.Forms.TextBox txtNameServer1;
		private System.Windows.Forms.Label lblNameServer2;
		private System.Windows.Forms.TextBox txtNameServer2;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.lblHostIp = new System.Windows.Forms.Label();
			this.txtHostIp = new System.Windows.Forms.TextBox();
			this.lblNetMask = new System.Windows.Forms.Label();
			this.txtNetMask = new System.Windows.Forms.TextBox();
			this.lblGateway = new System.Windows.Forms.Label();
			this.txtGateway = new System.Windows.Forms.TextBox();
			this.lblNameServer1 = new System.Windows.Forms.Label();
			this.txtNameServer1 = new System.Windows.Forms.TextBox();
			this.lblNameServer2 = new System.Windows.Forms.Label();
			this.txtNameServer2 = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblHostIp
			// 
			this.lblHostIp.AutoSize = true;
			this.lblHostIp.Location = new System.Drawing.Point(12, 18);
			this.lblHostIp.Name = "lblHostIp";
			this.lblHostIp.Size = new System.Drawing.Size(100, 13);
			this.lblHostIp.TabIndex = 0;
			this.lblHostIp.Text = "@NetworkIpAddress";
			// 
			// txtHostIp
			// 
			this.txtHostIp.Location = new System.Drawing.Point(130, 15);
			this.txtHostIp.MaxLength = 15;
			this.txtHostIp.Name = "txtHostIp";
			this.txtHostIp.Size = new System.Drawing.Size(140, 20);
			this.txtHostIp.TabIndex = 1;
			// 
			// lblNetMask
			// 
			this.lblNetMask.AutoSize = true;
			this.lblNetMask.Location = new System.Drawing.Point(12, 46);
			this.lblNetMask.Name = "lblNetMask";
			this.lblNetMask.Size = new System.Drawing.Size(100, 13);
			this.lblNetMask.TabIndex = 2;
			this.lblNetMask.Text = "@NetworkSubnetMask";
			// 
			// txtNetMask
			// 
			this.txtNetMask.Location = new System.Drawing.Point(130, 43);
			this.txtNetMask.MaxLength = 15;
			this.txtNetMask.Name = "txtNetMask";
			this.txtNetMask.Size = new System.Drawing.Size(140, 20);
			this.txtNetMask.TabIndex = 3;
			// 
			// lblGateway
			// 
			this.lblGateway.AutoSize = true;
			this.lblGateway.Location = new System.Drawing.Point(12, 74);
			this.lblGateway.Name = "lblGateway";
			this.lblGateway.Size = new System.Drawing.Size(100, 13);
			this.lblGateway.TabIndex = 4;
			this.lblGateway.Text = "@NetworkGateway";
			// 
			// txtGateway
			// 
			this.txtGateway.Location = new System.Drawing.Point(130, 71);
			this.txtGateway.MaxLength = 15;
			this.txtGateway.Name = "txtGateway";
			this.txtGateway.Size = new System.Drawing.Size(140, 20);
			this.txtGateway.TabIndex = 5;
			// 
			// lblNameServer1
			// 
			this.lblNameServer1.AutoSize = true;
			this.lblNameServer1.Location = new System.Drawing.Point(12, 102);
			this.lblNameServer1.Name = "lblNameServer1";
			this.lblNameServer1.Size = new System.Drawing.Size(100, 13);
			this.lblNameServer1.TabIndex = 6;
			this.lblNameServer1.Text = "@NetworkNameServer1";
			// 
			// txtNameServer1
			// 
			this.txtNameServer1.Location = new System.Drawing.Point(130, 99);
			this.txtNameServer1.MaxLength = 15;
			this.txtNameServer1.Name = "txtNameServer1";
			this.txtNameServer1.Size = new System.Drawing.Size(140, 20);
			this.txtNameServer1.TabIndex = 7;
			// 
			// lblNameServer2
			// 
			this.lblNameServer2.AutoSize = true;
			this.lblNameServer2.Location = new System.Drawing.Point(12, 130);
			this.lblNameServer2.Name = "lblNameServer2";
			this.lblNameServer2.Size = new System.Drawing.Size(100, 13);
			this.lblNameServer2.TabIndex = 8;
			this.lblNameServer2.Text = "@NetworkNameServer2";
			// 
			// txtNameServer2
			// 
			this.txtNameServer2.Location = new System.Drawing.Point(130, 127);
			this.txtNameServer2.MaxLength = 15;
			this.txtNameServer2.Name = "txtNameServer2";
			this.txtNameServer2.Size = new System.Drawing.Size(140, 20);
			this.txtNameServer2.TabIndex = 9;
			// 
			// btnSave
			// 
			this.btnSave.Enabled = false;
			this.btnSave.Location = new System.Drawing.Point(114, 161);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 10;
			this.btnSave.Text = "@NetworkSave";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(195, 161);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "@Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// XrtMelderiaNetConfigForm
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 197);
			this.Controls.Add(this.lblHostIp);
			this.Controls.Add(this.txtHostIp);
			this.Controls.Add(this.lblNetMask);
			this.Controls.Add(this.txtNetMask);
			this.Controls.Add(this.lblGateway);
			this.Controls.Add(this.txtGateway);
			this.Controls.Add(this.lblNameServer1);
			this.Controls.Add(this.txtNameServer1);
			this.Controls.Add(this.lblNameServer2);
			this.Controls.Add(this.txtNameServer2);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "XrtMelderiaNetConfigForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "@NetworkSettings";
			this.Load += new System.EventHandler(this.XrtMelderiaNetConfigForm_Load);
			this.Shown += new System.EventHandler(this.XrtMelderiaNetConfigForm_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
