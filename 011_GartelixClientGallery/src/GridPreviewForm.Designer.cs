namespace Gartelix.Client.Gallery
{
    partial class GridPreviewForm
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridPreviewForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnRotate = new System.Windows.Forms.PictureBox();
            this.btnExit = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.mImageListPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mImagePreviewPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRotate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExit)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Controls.Add(this.btnRotate);
            this.panel1.Controls.Add(this.btnExit);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 627);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(138, 64);
            this.panel1.TabIndex = 4;
            // 
            // btnRotate
            // 
            this.btnRotate.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnRotate.ErrorImage = Resource.rotateOn;
            this.btnRotate.Image = Resource.rotateOff;
            this.btnRotate.Location = new System.Drawing.Point(0, 0);
            this.btnRotate.Name = "btnRotate";
            this.btnRotate.Size = new System.Drawing.Size(62, 64);
            this.btnRotate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnRotate.TabIndex = 21;
            this.btnRotate.TabStop = false;
            this.btnRotate.MouseLeave += new System.EventHandler(this.btnRotate_MouseLeave);
            this.btnRotate.Click += new System.EventHandler(this.btnRotate_Click);
            this.btnRotate.MouseEnter += new System.EventHandler(this.btnRotate_MouseEnter);
            // 
            // btnExit
            // 
            this.btnExit.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnExit.ErrorImage = Resource.closeOn;
            this.btnExit.Image = Resource.closeOff;
            this.btnExit.Location = new System.Drawing.Point(76, 0);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(62, 64);
            this.btnExit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnExit.TabIndex = 20;
            this.btnExit.TabStop = false;
            this.btnExit.MouseLeave += new System.EventHandler(this.btnExit_MouseLeave);
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            this.btnExit.MouseEnter += new System.EventHandler(this.btnExit_MouseEnter);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.mImageListPanel);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(138, 691);
            this.panel2.TabIndex = 5;
            // 
            // mImageListPanel
            // 
            this.mImageListPanel.AutoScroll = true;
            this.mImageListPanel.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.mImageListPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mImageListPanel.Location = new System.Drawing.Point(0, 0);
            this.mImageListPanel.Name = "mImageListPanel";
            this.mImageListPanel.Size = new System.Drawing.Size(138, 627);
            this.mImageListPanel.TabIndex = 5;
            // 
            // mImagePreviewPanel
            // 
            this.mImagePreviewPanel.AutoScroll = true;
            this.mImagePreviewPanel.BackColor = System.Drawing.Color.Black;
            this.mImagePreviewPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.mImagePreviewPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.mImagePreviewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mImagePreviewPanel.Location = new System.Drawing.Point(138, 0);
            this.mImagePreviewPanel.Name = "mImagePreviewPanel";
            this.mImagePreviewPanel.Size = new System.Drawing.Size(857, 691);
            this.mImagePreviewPanel.TabIndex = 6;
            // 
            // GridPreviewForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ClientSize = new System.Drawing.Size(995, 691);
            this.Controls.Add(this.mImagePreviewPanel);
            this.Controls.Add(this.panel2);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GridPreviewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Photos in Grid View";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnRotate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExit)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.FlowLayoutPanel mImageListPanel;
        private System.Windows.Forms.PictureBox btnRotate;
        private System.Windows.Forms.PictureBox btnExit;
        private System.Windows.Forms.TableLayoutPanel mImagePreviewPanel;
    }
}
