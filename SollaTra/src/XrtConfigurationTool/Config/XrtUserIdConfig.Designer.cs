namespace XrtConfigurationTool.Config
{
	partial class XrtUserIdConfig
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView lstUser;
		private System.Windows.Forms.GroupBox gbUserDetails;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtUsername;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtMaxTalkpaths;
		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox cbBillingEnabled;
		private System.Windows.Forms.TextBox txtUserPassword;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtGroupTalkpaths;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox txtPrivateTalkpaths;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ErrorProvider errProv;
		private System.Windows.Forms.TextBox txtUserId;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox cbNWACEnable;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.CheckBox cbDataPathRegistrationEnabled;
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
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XrtUserIdConfig));
			this.lstUser = new System.Windows.Forms.ListView();
			this.gbUserDetails = new System.Windows.Forms.GroupBox();
			this.cbDataPathRegistrationEnabled = new System.Windows.Forms.CheckBox();
			this.cbNWACEnable = new System.Windows.Forms.CheckBox();
			this.txtUserId = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.txtPrivateTalkpaths = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtGroupTalkpaths = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtUserPassword = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cbBillingEnabled = new System.Windows.Forms.CheckBox();
			this.txtMaxTalkpaths = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtUsername = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnNew = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.errProv = new System.Windows.Forms.ErrorProvider(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.gbUserDetails.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errProv)).BeginInit();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstUser
			// 
			this.lstUser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lstUser.FullRowSelect = true;
			this.lstUser.HideSelection = false;
			this.lstUser.Location = new System.Drawing.Point(0, 0);
			this.lstUser.MultiSelect = false;
			this.lstUser.Name = "lstUser";
			this.lstUser.Size = new System.Drawing.Size(435, 372);
			this.lstUser.TabIndex = 0;
			this.lstUser.TabStop = false;
			this.lstUser.UseCompatibleStateImageBehavior = false;
			this.lstUser.View = System.Windows.Forms.View.Details;
			this.lstUser.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstUser_ColumnClick);
			this.lstUser.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lstUser_ColumnWidthChanging);
			this.lstUser.SelectedIndexChanged += new System.EventHandler(this.lstUser_SelectedIndexChanged);
			this.lstUser.Click += new System.EventHandler(this.lstUser_Click);
			this.lstUser.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstUser_KeyUp);
			// 
			// gbUserDetails
			// 
			this.gbUserDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.gbUserDetails.Controls.Add(this.cbDataPathRegistrationEnabled);
			this.gbUserDetails.Controls.Add(this.cbNWACEnable);
			this.gbUserDetails.Controls.Add(this.txtUserId);
			this.gbUserDetails.Controls.Add(this.label6);
			this.gbUserDetails.Controls.Add(this.groupBox2);
			this.gbUserDetails.Controls.Add(this.groupBox1);
			this.gbUserDetails.Controls.Add(this.txtUserPassword);
			this.gbUserDetails.Controls.Add(this.label3);
			this.gbUserDetails.Controls.Add(this.cbBillingEnabled);
			this.gbUserDetails.Controls.Add(this.txtMaxTalkpaths);
			this.gbUserDetails.Controls.Add(this.label2);
			this.gbUserDetails.Controls.Add(this.txtUsername);
			this.gbUserDetails.Controls.Add(this.label1);
			this.gbUserDetails.Enabled = false;
			this.gbUserDetails.Location = new System.Drawing.Point(3, 5);
			this.gbUserDetails.Name = "gbUserDetails";
			this.gbUserDetails.Size = new System.Drawing.Size(389, 323);
			this.gbUserDetails.TabIndex = 1;
			this.gbUserDetails.TabStop = false;
			this.gbUserDetails.Text = "@UserDetails";
			// 
			// cbDataPathRegistrationEnabled
			// 
			this.cbDataPathRegistrationEnabled.AutoSize = true;
			this.cbDataPathRegistrationEnabled.Location = new System.Drawing.Point(23, 162);
			this.cbDataPathRegistrationEnabled.Name = "cbDataPathRegistrationEnabled";
			this.cbDataPathRegistrationEnabled.Size = new System.Drawing.Size(177, 17);
			this.cbDataPathRegistrationEnabled.TabIndex = 15;
			this.cbDataPathRegistrationEnabled.Text = "@DataPathRegistrationEnabled";
			this.cbDataPathRegistrationEnabled.UseVisualStyleBackColor = true;
			this.cbDataPathRegistrationEnabled.CheckedChanged += new System.EventHandler(this.cbDataPathRegistrationEnabled_CheckedChanged);
			// 
			// cbNWACEnable
			// 
			this.cbNWACEnable.AutoSize = true;
			this.cbNWACEnable.Location = new System.Drawing.Point(23, 139);
			this.cbNWACEnable.Name = "cbNWACEnable";
			this.cbNWACEnable.Size = new System.Drawing.Size(208, 17);
			this.cbNWACEnable.TabIndex = 14;
			this.cbNWACEnable.Text = "@NetworkWideAllCall(NWAC)Enabled";
			this.cbNWACEnable.UseVisualStyleBackColor = true;
			this.cbNWACEnable.CheckedChanged += new System.EventHandler(this.cbNWACEnable_CheckedChanged);
			// 
			// txtUserId
			// 
			this.txtUserId.Enabled = false;
			this.txtUserId.Location = new System.Drawing.Point(311, 11);
			this.txtUserId.Name = "txtUserId";
			this.txtUserId.Size = new System.Drawing.Size(57, 20);
			this.txtUserId.TabIndex = 13;
			this.txtUserId.Visible = false;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(276, 14);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(29, 13);
			this.label6.TabIndex = 12;
			this.label6.Text = "@ID";
			this.label6.Visible = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.txtPrivateTalkpaths);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Location = new System.Drawing.Point(20, 251);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(348, 61);
			this.groupBox2.TabIndex = 11;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "@PrivateTalkPaths";
			// 
			// txtPrivateTalkpaths
			// 
			this.txtPrivateTalkpaths.Location = new System.Drawing.Point(193, 25);
			this.txtPrivateTalkpaths.Name = "txtPrivateTalkpaths";
			this.txtPrivateTalkpaths.Size = new System.Drawing.Size(131, 20);
			this.txtPrivateTalkpaths.TabIndex = 6;
			this.txtPrivateTalkpaths.TextChanged += new System.EventHandler(this.txtPrivateTalkpaths_TextChanged);
			this.txtPrivateTalkpaths.Validating += new System.ComponentModel.CancelEventHandler(this.txtPrivateTalkpaths_Validating);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(13, 28);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(89, 13);
			this.label5.TabIndex = 7;
			this.label5.Text = "@ConsoleUserID";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtGroupTalkpaths);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Location = new System.Drawing.Point(20, 186);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(348, 55);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "@GroupTalkPaths";
			// 
			// txtGroupTalkpaths
			// 
			this.txtGroupTalkpaths.Location = new System.Drawing.Point(193, 21);
			this.txtGroupTalkpaths.Name = "txtGroupTalkpaths";
			this.txtGroupTalkpaths.Size = new System.Drawing.Size(131, 20);
			this.txtGroupTalkpaths.TabIndex = 5;
			this.txtGroupTalkpaths.TextChanged += new System.EventHandler(this.txtGroupTalkpaths_TextChanged);
			this.txtGroupTalkpaths.Validating += new System.ComponentModel.CancelEventHandler(this.txtGroupTalkpaths_Validating);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(13, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(58, 13);
			this.label4.TabIndex = 7;
			this.label4.Text = "@GroupID";
			// 
			// txtUserPassword
			// 
			this.txtUserPassword.Location = new System.Drawing.Point(213, 63);
			this.txtUserPassword.Name = "txtUserPassword";
			this.txtUserPassword.Size = new System.Drawing.Size(155, 20);
			this.txtUserPassword.TabIndex = 2;
			this.txtUserPassword.UseSystemPasswordChar = true;
			this.txtUserPassword.TextChanged += new System.EventHandler(this.txtUserPassword_TextChanged);
			this.txtUserPassword.Validating += new System.ComponentModel.CancelEventHandler(this.txtUserPassword_Validating);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(20, 66);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "@Password";
			// 
			// cbBillingEnabled
			// 
			this.cbBillingEnabled.AutoSize = true;
			this.cbBillingEnabled.Location = new System.Drawing.Point(23, 115);
			this.cbBillingEnabled.Name = "cbBillingEnabled";
			this.cbBillingEnabled.Size = new System.Drawing.Size(103, 17);
			this.cbBillingEnabled.TabIndex = 4;
			this.cbBillingEnabled.Text = "@BillingEnabled";
			this.cbBillingEnabled.UseVisualStyleBackColor = true;
			this.cbBillingEnabled.CheckedChanged += new System.EventHandler(this.cbBillingEnabled_CheckedChanged);
			// 
			// txtMaxTalkpaths
			// 
			this.txtMaxTalkpaths.Location = new System.Drawing.Point(213, 89);
			this.txtMaxTalkpaths.Name = "txtMaxTalkpaths";
			this.txtMaxTalkpaths.Size = new System.Drawing.Size(64, 20);
			this.txtMaxTalkpaths.TabIndex = 3;
			this.txtMaxTalkpaths.TextChanged += new System.EventHandler(this.txtMaxTalkpaths_TextChanged);
			this.txtMaxTalkpaths.Validating += new System.ComponentModel.CancelEventHandler(this.txtMaxTalkpaths_Validating);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(20, 92);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(86, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "@MaxTalkPaths";
			// 
			// txtUsername
			// 
			this.txtUsername.Location = new System.Drawing.Point(213, 37);
			this.txtUsername.Name = "txtUsername";
			this.txtUsername.Size = new System.Drawing.Size(155, 20);
			this.txtUsername.TabIndex = 1;
			this.txtUsername.TextChanged += new System.EventHandler(this.txtUsername_TextChanged);
			this.txtUsername.Validating += new System.ComponentModel.CancelEventHandler(this.txtUsername_Validating);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(20, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "@Username";
			// 
			// btnNew
			// 
			this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNew.AutoSize = true;
			this.btnNew.Location = new System.Drawing.Point(15, 6);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(75, 23);
			this.btnNew.TabIndex = 2;
			this.btnNew.Text = "@New";
			this.btnNew.UseVisualStyleBackColor = true;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.AutoSize = true;
			this.btnSave.Enabled = false;
			this.btnSave.Location = new System.Drawing.Point(167, 6);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 7;
			this.btnSave.Text = "@Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.AutoSize = true;
			this.btnDelete.Enabled = false;
			this.btnDelete.Location = new System.Drawing.Point(312, 6);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(75, 23);
			this.btnDelete.TabIndex = 4;
			this.btnDelete.Text = "@Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.CausesValidation = false;
			this.btnCancel.Enabled = false;
			this.btnCancel.Location = new System.Drawing.Point(312, 6);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "@Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// errProv
			// 
			this.errProv.ContainerControl = this;
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Controls.Add(this.gbUserDetails);
			this.panel2.Location = new System.Drawing.Point(440, 2);
			this.panel2.Margin = new System.Windows.Forms.Padding(2);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(396, 369);
			this.panel2.TabIndex = 10;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.btnSave);
			this.panel3.Controls.Add(this.btnNew);
			this.panel3.Controls.Add(this.btnDelete);
			this.panel3.Controls.Add(this.btnCancel);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 333);
			this.panel3.Margin = new System.Windows.Forms.Padding(2);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(396, 36);
			this.panel3.TabIndex = 11;
			// 
			// panel4
			// 
			this.panel4.AutoScroll = true;
			this.panel4.AutoSize = true;
			this.panel4.Controls.Add(this.lstUser);
			this.panel4.Controls.Add(this.panel2);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Margin = new System.Windows.Forms.Padding(2);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(844, 392);
			this.panel4.TabIndex = 11;
			// 
			// XrtUserIdConfig
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(844, 392);
			this.Controls.Add(this.panel4);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "XrtUserIdConfig";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "@XRT9000UserConfiguration";
			this.Load += new System.EventHandler(this.XrtUserIdConfig_Load);
			this.Shown += new System.EventHandler(this.UserIdConfig_Shown);
			this.gbUserDetails.ResumeLayout(false);
			this.gbUserDetails.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errProv)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
