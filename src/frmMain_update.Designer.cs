namespace Update_Software_v1
{
    partial class frmMain_update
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain_update));
            this.btnCancel = new System.Windows.Forms.Button();
            this.plLogo = new System.Windows.Forms.Panel();
            this.plVeiwConnectMsg = new System.Windows.Forms.Panel();
            this.lblTitleMsg = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblMsg = new System.Windows.Forms.Label();
            this.plVeiwConnectMsg.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(216, 63);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 27);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // plLogo
            // 
            this.plLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("plLogo.BackgroundImage")));
            this.plLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.plLogo.Location = new System.Drawing.Point(10, 22);
            this.plLogo.Name = "plLogo";
            this.plLogo.Size = new System.Drawing.Size(57, 52);
            this.plLogo.TabIndex = 7;
            // 
            // plVeiwConnectMsg
            // 
            this.plVeiwConnectMsg.Controls.Add(this.lblTitleMsg);
            this.plVeiwConnectMsg.Controls.Add(this.progressBar);
            this.plVeiwConnectMsg.Controls.Add(this.lblMsg);
            this.plVeiwConnectMsg.Controls.Add(this.btnCancel);
            this.plVeiwConnectMsg.Location = new System.Drawing.Point(75, 2);
            this.plVeiwConnectMsg.Name = "plVeiwConnectMsg";
            this.plVeiwConnectMsg.Size = new System.Drawing.Size(316, 134);
            this.plVeiwConnectMsg.TabIndex = 9;
            // 
            // lblTitleMsg
            // 
            this.lblTitleMsg.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleMsg.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblTitleMsg.Location = new System.Drawing.Point(315, 7);
            this.lblTitleMsg.Name = "lblTitleMsg";
            this.lblTitleMsg.Size = new System.Drawing.Size(260, 30);
            this.lblTitleMsg.TabIndex = 10;
            this.lblTitleMsg.Text = "message";
            this.lblTitleMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(6, 40);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(300, 15);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 9;
            // 
            // lblMsg
            // 
            this.lblMsg.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg.Location = new System.Drawing.Point(5, 5);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(300, 30);
            this.lblMsg.TabIndex = 6;
            this.lblMsg.Text = "message";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(401, 148);
            this.Controls.Add(this.plVeiwConnectMsg);
            this.Controls.Add(this.plLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Update Software";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.plVeiwConnectMsg.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel plLogo;
        private System.Windows.Forms.Panel plVeiwConnectMsg;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Label lblTitleMsg;
    }
}
