namespace Gartelix.Client.AutoShare
{
    partial class DeleteShareDlg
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteShareDlg));
            this.mYes = new System.Windows.Forms.Button();
            this.mNo = new System.Windows.Forms.Button();
            this.mDeleteShareServer = new System.Windows.Forms.CheckBox();
            this.mMsg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mYes
            // 
            resources.ApplyResources(this.mYes, "mYes");
            this.mYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.mYes.Name = "mYes";
            this.mYes.UseVisualStyleBackColor = true;
            this.mYes.Click += new System.EventHandler(this.mYes_Click);
            // 
            // mNo
            // 
            resources.ApplyResources(this.mNo, "mNo");
            this.mNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.mNo.Name = "mNo";
            this.mNo.UseVisualStyleBackColor = true;
            this.mNo.Click += new System.EventHandler(this.mNo_Click);
            // 
            // mDeleteShareServer
            // 
            resources.ApplyResources(this.mDeleteShareServer, "mDeleteShareServer");
            this.mDeleteShareServer.Name = "mDeleteShareServer";
            this.mDeleteShareServer.UseVisualStyleBackColor = true;
            // 
            // mMsg
            // 
            resources.ApplyResources(this.mMsg, "mMsg");
            this.mMsg.Name = "mMsg";
            // 
            // DeleteShareDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mMsg);
            this.Controls.Add(this.mDeleteShareServer);
            this.Controls.Add(this.mNo);
            this.Controls.Add(this.mYes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteShareDlg";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button mYes;
        private System.Windows.Forms.Button mNo;
        private System.Windows.Forms.CheckBox mDeleteShareServer;
        private System.Windows.Forms.Label mMsg;
    }
}
