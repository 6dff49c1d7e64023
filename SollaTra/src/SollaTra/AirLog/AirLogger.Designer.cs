namespace SollaTra.AirLog
{
    partial class AirLogger
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AirLogger));
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblDownloading = new System.Windows.Forms.Label();
            this.pbarDownload = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(14, 64);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(195, 13);
            this.lblStatus.TabIndex = 5;
            this.lblStatus.Text = "Speed 0 kbps - Remaining Time: 0 secs";
            // 
            // lblDownloading
            // 
            this.lblDownloading.AutoSize = true;
            this.lblDownloading.Location = new System.Drawing.Point(14, 22);
            this.lblDownloading.Name = "lblDownloading";
            this.lblDownloading.Size = new System.Drawing.Size(97, 13);
            this.lblDownloading.TabIndex = 4;
            this.lblDownloading.Text = "Downloading file ...";
            // 
            // pbarDownload
            // 
            this.pbarDownload.Location = new System.Drawing.Point(17, 38);
            this.pbarDownload.Name = "pbarDownload";
            this.pbarDownload.Size = new System.Drawing.Size(414, 23);
            this.pbarDownload.TabIndex = 3;
            // 
            // AirLogger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 98);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblDownloading);
            this.Controls.Add(this.pbarDownload);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AirLogger";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Air Time Log Download";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AirLogger_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblDownloading;
        private System.Windows.Forms.ProgressBar pbarDownload;
    }
}
