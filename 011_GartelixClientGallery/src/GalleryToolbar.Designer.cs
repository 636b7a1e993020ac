namespace Gartelix.Client.Gallery
{
  partial class GalleryToolbar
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

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnInvitees = new System.Windows.Forms.PictureBox();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.btnShareActivity = new System.Windows.Forms.PictureBox();
      this.btnSharingCircle = new System.Windows.Forms.PictureBox();
      this.pictureBox5 = new System.Windows.Forms.PictureBox();
      this.btnGallery = new System.Windows.Forms.PictureBox();
      this.btnUserActivity = new System.Windows.Forms.PictureBox();
      this.pictureBox2 = new System.Windows.Forms.PictureBox();
      this.pictureBox3 = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.btnInvitees)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnShareActivity)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnSharingCircle)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnGallery)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnUserActivity)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
      this.SuspendLayout();
      // 
      // btnInvitees
      // 
      this.btnInvitees.Image = global::Gartelix.Client.Gallery.Resource.btnInviteeOn;
      this.btnInvitees.Location = new System.Drawing.Point(199, 0);
      this.btnInvitees.Name = "btnInvitees";
      this.btnInvitees.Size = new System.Drawing.Size(97, 19);
      this.btnInvitees.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.btnInvitees.TabIndex = 15;
      this.btnInvitees.TabStop = false;
      this.btnInvitees.Click += new System.EventHandler(this.btnInvitees_Click);
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = global::Gartelix.Client.Gallery.Resource.btnSep1;
      this.pictureBox1.Location = new System.Drawing.Point(198, -2);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(1, 21);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBox1.TabIndex = 13;
      this.pictureBox1.TabStop = false;
      // 
      // btnShareActivity
      // 
      this.btnShareActivity.Image = global::Gartelix.Client.Gallery.Resource.btnActivityOff;
      this.btnShareActivity.Location = new System.Drawing.Point(100, 0);
      this.btnShareActivity.Name = "btnShareActivity";
      this.btnShareActivity.Size = new System.Drawing.Size(97, 19);
      this.btnShareActivity.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.btnShareActivity.TabIndex = 12;
      this.btnShareActivity.TabStop = false;
      this.btnShareActivity.Click += new System.EventHandler(this.btnShareActivity_Click);
      // 
      // btnSharingCircle
      // 
      this.btnSharingCircle.Image = global::Gartelix.Client.Gallery.Resource.btnShareOn;
      this.btnSharingCircle.Location = new System.Drawing.Point(1, 0);
      this.btnSharingCircle.Name = "btnSharingCircle";
      this.btnSharingCircle.Size = new System.Drawing.Size(97, 19);
      this.btnSharingCircle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.btnSharingCircle.TabIndex = 11;
      this.btnSharingCircle.TabStop = false;
      this.btnSharingCircle.Click += new System.EventHandler(this.btnSharingCircle_Click);
      // 
      // pictureBox5
      // 
      this.pictureBox5.Image = global::Gartelix.Client.Gallery.Resource.btnSep1;
      this.pictureBox5.Location = new System.Drawing.Point(99, -2);
      this.pictureBox5.Name = "pictureBox5";
      this.pictureBox5.Size = new System.Drawing.Size(1, 21);
      this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBox5.TabIndex = 10;
      this.pictureBox5.TabStop = false;
      // 
      // btnGallery
      // 
      this.btnGallery.Image = global::Gartelix.Client.Gallery.Resource.btnGalleryOff;
      this.btnGallery.Location = new System.Drawing.Point(1, 0);
      this.btnGallery.Name = "btnGallery";
      this.btnGallery.Size = new System.Drawing.Size(97, 19);
      this.btnGallery.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.btnGallery.TabIndex = 9;
      this.btnGallery.TabStop = false;
      this.btnGallery.Click += new System.EventHandler(this.btnGallery_Click);
      // 
      // btnUserActivity
      // 
      this.btnUserActivity.Image = global::Gartelix.Client.Gallery.Resource.btnActivityOff;
      this.btnUserActivity.Location = new System.Drawing.Point(100, 0);
      this.btnUserActivity.Name = "btnUserActivity";
      this.btnUserActivity.Size = new System.Drawing.Size(97, 19);
      this.btnUserActivity.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.btnUserActivity.TabIndex = 8;
      this.btnUserActivity.TabStop = false;
      this.btnUserActivity.Click += new System.EventHandler(this.btnActivity_Click);
      // 
      // pictureBox2
      // 
      this.pictureBox2.Image = global::Gartelix.Client.Gallery.Resource.btnSep1;
      this.pictureBox2.Location = new System.Drawing.Point(0, -1);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new System.Drawing.Size(1, 21);
      this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBox2.TabIndex = 7;
      this.pictureBox2.TabStop = false;
      // 
      // pictureBox3
      // 
      this.pictureBox3.Image = global::Gartelix.Client.Gallery.Resource.btnSep1;
      this.pictureBox3.Location = new System.Drawing.Point(296, 0);
      this.pictureBox3.Name = "pictureBox3";
      this.pictureBox3.Size = new System.Drawing.Size(1, 21);
      this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBox3.TabIndex = 16;
      this.pictureBox3.TabStop = false;
      // 
      // GalleryToolbar
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.pictureBox3);
      this.Controls.Add(this.btnInvitees);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.btnShareActivity);
      this.Controls.Add(this.btnSharingCircle);
      this.Controls.Add(this.pictureBox5);
      this.Controls.Add(this.btnGallery);
      this.Controls.Add(this.btnUserActivity);
      this.Controls.Add(this.pictureBox2);
      this.Name = "GalleryToolbar";
      this.Size = new System.Drawing.Size(297, 19);
      ((System.ComponentModel.ISupportInitialize)(this.btnInvitees)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnShareActivity)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnSharingCircle)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnGallery)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnUserActivity)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.PictureBox btnSharingCircle;
    private System.Windows.Forms.PictureBox pictureBox5;
    private System.Windows.Forms.PictureBox btnGallery;
    private System.Windows.Forms.PictureBox btnUserActivity;
    private System.Windows.Forms.PictureBox pictureBox2;
    private System.Windows.Forms.PictureBox btnShareActivity;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.PictureBox btnInvitees;
    private System.Windows.Forms.PictureBox pictureBox3;
  }
}
