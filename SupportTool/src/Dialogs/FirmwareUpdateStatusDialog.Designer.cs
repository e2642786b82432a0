namespace SupportTool.Dialogs
{
    partial class FirmwareUpdateStatusDialog
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lblHeader = new System.Windows.Forms.Label();
            this.btnCancel = new QuaviLin.Controls.IxButton();
            this.lblMulticastDescription = new System.Windows.Forms.Label();
            this.lblUnicastDescription = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.Label();
            this.picMulticast = new System.Windows.Forms.PictureBox();
            this.picUnicast = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picMulticast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUnicast)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblHeader.Location = new System.Drawing.Point(61, 20);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(469, 23);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "ファームウェア更新中";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(230, 213);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(138, 51);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblMulticastDescription
            // 
            this.lblMulticastDescription.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMulticastDescription.Location = new System.Drawing.Point(44, 92);
            this.lblMulticastDescription.Name = "lblMulticastDescription";
            this.lblMulticastDescription.Size = new System.Drawing.Size(523, 57);
            this.lblMulticastDescription.TabIndex = 3;
            this.lblMulticastDescription.Text = "マルチキャストによるファームウェア更新";
            // 
            // lblUnicastDescription
            // 
            this.lblUnicastDescription.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnicastDescription.Location = new System.Drawing.Point(44, 150);
            this.lblUnicastDescription.Name = "lblUnicastDescription";
            this.lblUnicastDescription.Size = new System.Drawing.Size(529, 60);
            this.lblUnicastDescription.TabIndex = 4;
            this.lblUnicastDescription.Text = "ユニキャストによるファームウェア更新";
            // 
            // lblProgress
            // 
            this.lblProgress.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblProgress.Location = new System.Drawing.Point(61, 46);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(469, 23);
            this.lblProgress.TabIndex = 5;
            this.lblProgress.Text = "(0/9999)";
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picMulticast
            // 
            this.picMulticast.Location = new System.Drawing.Point(13, 86);
            this.picMulticast.Name = "picMulticast";
            this.picMulticast.Size = new System.Drawing.Size(25, 25);
            this.picMulticast.TabIndex = 6;
            this.picMulticast.TabStop = false;
            // 
            // picUnicast
            // 
            this.picUnicast.Location = new System.Drawing.Point(12, 145);
            this.picUnicast.Name = "picUnicast";
            this.picUnicast.Size = new System.Drawing.Size(25, 25);
            this.picUnicast.TabIndex = 7;
            this.picUnicast.TabStop = false;
            // 
            // FirmwareUpdateStatusDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(585, 293);
            this.Controls.Add(this.picUnicast);
            this.Controls.Add(this.picMulticast);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.lblUnicastDescription);
            this.Controls.Add(this.lblMulticastDescription);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblHeader);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "FirmwareUpdateStatusDialog";
            this.Load += new System.EventHandler(this.FirmwareUpdateStatusDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picMulticast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUnicast)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblHeader;
        private QuaviLin.Controls.IxButton btnCancel;
        private System.Windows.Forms.Label lblMulticastDescription;
        private System.Windows.Forms.Label lblUnicastDescription;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.PictureBox picMulticast;
        private System.Windows.Forms.PictureBox picUnicast;
    }
}
