namespace SollaTra.MelderiaDateTime
{
    partial class DateTimeForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblSiteTime;
        private System.Windows.Forms.TextBox txtSiteTime;
        private System.Windows.Forms.Label lblNewTime;
        private System.Windows.Forms.DateTimePicker dtpNewTime;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.Button btnClose;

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
            this.lblSiteTime = new System.Windows.Forms.Label();
            this.txtSiteTime = new System.Windows.Forms.TextBox();
            this.lblNewTime = new System.Windows.Forms.Label();
            this.dtpNewTime = new System.Windows.Forms.DateTimePicker();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnSet = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSiteTime
            // 
            this.lblSiteTime.AutoSize = true;
            this.lblSiteTime.Location = new System.Drawing.Point(12, 15);
            this.lblSiteTime.Name = "lblSiteTime";
            this.lblSiteTime.Size = new System.Drawing.Size(110, 13);
            this.lblSiteTime.TabIndex = 0;
            this.lblSiteTime.Text = "@SiteDateAndTime";
            // 
            // txtSiteTime
            // 
            this.txtSiteTime.Location = new System.Drawing.Point(140, 12);
            this.txtSiteTime.Name = "txtSiteTime";
            this.txtSiteTime.ReadOnly = true;
            this.txtSiteTime.Size = new System.Drawing.Size(150, 20);
            this.txtSiteTime.TabIndex = 1;
            this.txtSiteTime.TabStop = false;
            // 
            // lblNewTime
            // 
            this.lblNewTime.AutoSize = true;
            this.lblNewTime.Location = new System.Drawing.Point(12, 45);
            this.lblNewTime.Name = "lblNewTime";
            this.lblNewTime.Size = new System.Drawing.Size(110, 13);
            this.lblNewTime.TabIndex = 2;
            this.lblNewTime.Text = "@NewDateAndTime";
            // 
            // dtpNewTime
            // 
            this.dtpNewTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpNewTime.Location = new System.Drawing.Point(140, 42);
            this.dtpNewTime.Name = "dtpNewTime";
            this.dtpNewTime.ShowUpDown = true;
            this.dtpNewTime.Size = new System.Drawing.Size(150, 20);
            this.dtpNewTime.TabIndex = 3;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(53, 80);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 4;
            this.btnRefresh.Text = "@DateTimeRefresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(134, 80);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(75, 23);
            this.btnSet.TabIndex = 5;
            this.btnSet.Text = "@DateTimeSet";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(215, 80);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "@DateTimeClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // DateTimeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(304, 116);
            this.Controls.Add(this.lblSiteTime);
            this.Controls.Add(this.txtSiteTime);
            this.Controls.Add(this.lblNewTime);
            this.Controls.Add(this.dtpNewTime);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "DateTimeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "@DateAndTime";
            this.Load += new System.EventHandler(this.DateTimeForm_Load);
            this.Shown += new System.EventHandler(this.DateTimeForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
